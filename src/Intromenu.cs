/*
 * Joystick button 9 shows or hides the menu texture at the center of the screen. While it is
 * shown, button 16 loads scene 2.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Intromenu : MonoBehaviour
{
    public bool running;
    public Texture2D menu;

    public Intromenu()
    {
        running = false;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button9)) running = !running;

        if (running && Input.GetKeyDown(KeyCode.Joystick1Button16)) Application.LoadLevel(2);
    }

    public virtual void OnGUI()
    {
        if (running)
        {
            // The position uses integer division. On a 1920 by 1080 screen with an 800 by 400
            // menu, x = 960 - 400 = 560 and y = 540 - 200 = 340.
            GUI.DrawTexture(new Rect(Screen.width / 2 - menu.width / 2, Screen.height / 2 - menu.height / 2, menu.width, menu.height), menu);
        }
    }

    public virtual void Main()
    {
    }
}
