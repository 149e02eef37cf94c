/*
 * Covers the whole screen with the blacklay texture from the first frame and fades it out as alpha
 * falls 0.005 per physics step.
 */
using UnityEngine;

[System.Serializable]
public class Blacklaystart : MonoBehaviour {
    // Public member data
    public float counter = 0;
    public float currentalpha = 1.2f;
    public Texture2D blacklay;

    // Update is called once per frame
    public void FixedUpdate() {
        counter++;
        // From 1.2, alpha reaches 1 after 40 steps and 0 after 240.
        currentalpha -= 0.005f;
    }

    public void OnGUI() {
        GUI.color = new Color(1f, 1f, 1f, currentalpha);
        GUI.DrawTexture(new Rect(-2, -2, Screen.width + 4, Screen.height + 4), blacklay);
    }

    public void Main() {}
}
