/*
 * On a press of joystick button 14, opens one of two menus when planeOne stands near a fixed spot,
 * and pauses the PlanebewegungRev component on PlaneNew.
 */
using UnityEngine;

[System.Serializable]
public class ActivatorScript : MonoBehaviour {
    // Public member data
    public GameObject planeOne;
    public GameObject RacingMenu;
    public GameObject ShopMenu;

    // Use this for initialization
    public void Start() {}

    // Update is called once per frame
    public void Update() {
        if (Input.GetKeyDown(KeyCode.Joystick1Button14)) {
            // Only x and z count; 3000 is a squared radius of about 54.8 units. The spots lie
            // about 170 units apart, so at most one menu opens per press. Component and property
            // names are resolved by string through the Boo runtime, so they are checked only when
            // these lines run.
            if ((new Vector2(
                planeOne.transform.position.x,
                planeOne.transform.position.z
                ) - new Vector2(35.6f, -42.5f)).sqrMagnitude
                < 3000) {
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(RacingMenu.GetComponent("RacingGuiscript"), "running", true);
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "pausiert", true);
            }
            if ((new Vector2(
                planeOne.transform.position.x,
                planeOne.transform.position.z
                ) - new Vector2(-58.1f, 99.3f)).sqrMagnitude
                < 3000) {
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(ShopMenu.GetComponent("GUIMenuShop"), "running", true);
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "pausiert", true);
            }
        }
    }

    public void Main() {}
}
