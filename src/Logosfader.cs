/*
 * ShowButtons sets a texture and an alpha of 3. OnGUI then draws the texture 50 pixels from the
 * left and lowers the alpha by 0.005 on each call. From 3, it takes 600 calls to reach 0, and
 * OnGUI can run several times per frame. Nothing is drawn once the alpha is 0 or below.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Logosfader : MonoBehaviour
{
    public Texture2D currentTexture;
    public float currentAlpha;

    public Logosfader()
    {
        currentAlpha = 0;
    }

    public virtual void OnGUI()
    {
        if (currentAlpha > 0)
        {
            GUI.color = new Color(1, 1, 1, currentAlpha);
            GUI.DrawTexture(new Rect(50, Screen.height / 2 - 220, currentTexture.width, currentTexture.height), currentTexture);

            currentAlpha = currentAlpha - 0.005f;
        }
    }

    public virtual void ShowButtons(Texture2D other)
    {
        currentTexture = other;
        currentAlpha = 3;
    }

    public virtual void Main()
    {
    }
}
