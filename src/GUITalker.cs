using Boo.Lang;
using UnityEngine;

/// <summary>
/// The dialogue box every story line goes through: the speaker's portrait and the line. A new
/// line replaces the one shown; the box fades away as Logosfader does.
/// </summary>
[System.Serializable]
public class GUITalker : MonoBehaviour
{
    public Texture2D face2;
    public Texture2D currentPicture;
    public string currentMessage;
    public float currentAlpha;

    public GUITalker()
    {
        currentMessage = "";
        currentAlpha = 0;
    }

    /// <summary>
    /// Starting at 3, the box stays solid for 400 OnGUI calls and fades over the last 200.
    /// </summary>
    public virtual void OnGUI()
    {
        if (currentAlpha > 0)
        {
            GUI.color = new Color(1, 1, 1, currentAlpha);
            GUI.DrawTexture(new Rect(20, Screen.height - 150, 128, 128), currentPicture);
            GUI.Label(new Rect(160, Screen.height - 140, 500, 120), currentMessage);

            currentAlpha = currentAlpha - 0.005f;
        }
    }

    public virtual void printMessage(string message, Texture2D picture)
    {
        currentMessage = message;
        currentPicture = picture;
        currentAlpha = 3;
    }

    public virtual void Main()
    {
    }
}
