/// <summary>
/// The same menu for the intro flight's PlanebewegungRevIntro.
/// </summary>
[System.Serializable]
public class GUIMenuStartmenuIntro : GUIMenuStartmenu
{
}
