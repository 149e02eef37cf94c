/*
 * Once started is set, fades the blacklay texture in over the whole screen and then loads level 2.
 */
using UnityEngine;

[System.Serializable]
public class BlacklayEnd : MonoBehaviour {
    // Public member data
    public bool started = false;
    public float counter = 0;
    public float currentalpha = -3f;
    public Texture2D blacklay;

    // Update is called once per frame
    public void FixedUpdate() {
        if (started) {
            counter++;
            // Alpha starts at -3 and rises 0.005 per physics step, passing 0 after 600 steps and
            // exceeding 1 after 800.
            currentalpha += 0.005f;
            if (currentalpha > 1f) {
                Application.LoadLevel(2);
            }
        }
    }

    public void OnGUI() {
        if (started) {
            GUI.color = new Color(1f, 1f, 1f, currentalpha);
            GUI.DrawTexture(new Rect(-2, -2, Screen.width + 4, Screen.height + 4), blacklay);
        }
    }

    public void Main() {}
}
