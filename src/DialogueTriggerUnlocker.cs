/*
 * When the assigned plane enters this trigger, it shows one dialogue line with its picture and
 * unlocks the axis on the object named "PlaneNew". It can also show a button texture, then removes
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class DialogueTriggerUnlocker : MonoBehaviour
{
	public string message = "";
	public Texture2D picture;
	public GameObject Texter;
	public GameObject myplane;
	public bool showbuttons = false;
	public Texture2D buttons;
	public GameObject buttonshower;


	public void Update()
	{
	}


	//This is where the dialogue begins; on collisions with a plane
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject==myplane)
		{
 			Texter.GetComponent<GUITalker>().printMessage(message, picture);
			GameObject.Find("PlaneNew").GetComponent<PlanebewegungRevIntro>().axislocked = false;
			
			if(showbuttons == true)
				buttonshower.GetComponent<Buttonsfader>().ShowButtons(buttons);

			// Destroying the trigger object makes the dialogue fire only once.
			Destroy(this.gameObject);
		}

	}
}
