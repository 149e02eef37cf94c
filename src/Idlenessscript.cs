/*
 * Counts physics steps without input and reloads scene 0 once the player has been idle for more
 * than 10000 steps.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Idlenessscript : MonoBehaviour
{
    public int idlecounter;

    public Idlenessscript()
    {
        idlecounter = 0;
    }

    public virtual void FixedUpdate()
    {
        // Holding any of joystick 1 buttons 1 to 19, the keys w, a, s, d or f, or the left mouse
        // button resets the count. Any other input counts as idle.
        if (Input.GetKey(KeyCode.Joystick1Button1) || Input.GetKey(KeyCode.Joystick1Button2) || Input.GetKey(KeyCode.Joystick1Button3) || Input.GetKey(KeyCode.Joystick1Button4) || Input.GetKey(KeyCode.Joystick1Button5) || Input.GetKey(KeyCode.Joystick1Button6) || Input.GetKey(KeyCode.Joystick1Button7) || Input.GetKey(KeyCode.Joystick1Button8) || Input.GetKey(KeyCode.Joystick1Button9) || Input.GetKey(KeyCode.Joystick1Button10) || Input.GetKey(KeyCode.Joystick1Button11) || Input.GetKey(KeyCode.Joystick1Button12) || Input.GetKey(KeyCode.Joystick1Button13) || Input.GetKey(KeyCode.Joystick1Button14) || Input.GetKey(KeyCode.Joystick1Button15) || Input.GetKey(KeyCode.Joystick1Button16) || Input.GetKey(KeyCode.Joystick1Button17) || Input.GetKey(KeyCode.Joystick1Button18) || Input.GetKey(KeyCode.Joystick1Button19) || Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey("f") || Input.GetKey(KeyCode.Mouse0))
            idlecounter = 0;

        // The increment comes after the reset, so while a key is held the counter stays at 1.
        idlecounter = idlecounter + 1;

        // With no input, the counter reaches 10001 on the 10001st step, and the level loads.
        if (idlecounter > 10000)
            Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}
