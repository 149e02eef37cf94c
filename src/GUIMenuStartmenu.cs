using Boo.Lang;
using UnityEngine;

/// <summary>
/// The menu that PlanebewegungRev shows and hides on Start or Escape.
/// </summary>
[System.Serializable]
public class GUIMenuStartmenu : MonoBehaviour
{
    public bool running;
    public Texture2D menu;

    public GUIMenuStartmenu()
    {
        running = false;
    }

    public virtual void OnGUI()
    {
        if (running)
        {
            GUI.DrawTexture(new Rect(Screen.width / 2 - menu.width / 2, Screen.height / 2 - menu.height / 2, menu.width, menu.height), menu);
        }
    }

    public virtual void Main()
    {
    }
}
