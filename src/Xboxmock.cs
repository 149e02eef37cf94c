/*
 * Pressing joystick 1's button 15 toggles running, and while it is true, OnGUI stretches graphic
 * over the whole screen.
 */
using System;
using UnityEngine;

[Serializable]
public class Xboxmock : MonoBehaviour
{
    public Texture2D graphic;

    public bool running;

    public Xboxmock()
    {
        running = false;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button15))
        {
            running = !running;
        }
    }

    public void OnGUI()
    {
        if (running)
        {
            // A lower depth draws on top, so the overlay covers other OnGUI output.
            GUI.depth = -100000;
            GUI.DrawTexture(
                checked(new Rect(-2f, -2f, Screen.width + 4, Screen.height + 4)), graphic);
        }
    }

    public void Main()
    {
    }
}
