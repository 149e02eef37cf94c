/*
 * Draws a texture near the bottom-right corner of the screen and fades it out after ShowButtons
 * supplies a new texture.
 */
using System;
using UnityEngine;

[Serializable]
public class Buttonsfader : MonoBehaviour
{
    public Texture2D currentTexture;

    public float currentAlpha;

    public Buttonsfader()
    {
        currentAlpha = 0f;
    }

    public void OnGUI()
    {
        if (currentAlpha > 0)
        {
            GUI.color = new Color(1, 1, 1, currentAlpha);
            GUI.DrawTexture(checked(new Rect(Screen.width - 370, Screen.height - 350, currentTexture.width, currentTexture.height)),
                currentTexture);
            // Each OnGUI call lowers the alpha by 0.01, so starting from 12 the texture is drawn
            // for about 1200 calls.
            currentAlpha -= 0.01f;
        }
    }

    public void ShowButtons(Texture2D other)
    {
        currentTexture = other;
        currentAlpha = 12f;
    }

    public void Main()
    {
    }
}
