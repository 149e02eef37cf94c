using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/*  Purpose: controlling when needed a feature works like: if special is locked then unlock special.
 * 			 Dialogues have different triggers(trigger planes) that checks if the player is
 *  		 standing on the correct one when finish by triggers the wanted special events.
 *  		 
 *  		 Assigning message and picture(x) for a Texter to print part1.
 *  		 Causing interactions: AWACS or wing or jet spawn part2-3-4.
 *  		 Showing different interface stuff part5.
 *  		 Unlock special part6.
 *  		 Unlock Radar part7.
 *  		 
 **/


[System.Serializable]
public class DialogueTrigger : MonoBehaviour
{

	/*  unlocking all specials and radar: if multiple dialog is used use this sparsely. might reset and lock
	 *  if used multiple times. 
	 * 
	 * */
	
	
	
	//  part 1 for message and picture(x) passing.
	public string message = "";   // message to -passing to Texter
	/// <summary>
	/// Passed with the message to printMessage, so both reach the Texter in a single call.
	/// </summary>
	public Texture2D picture;   //images -for drawing the faces of the class into the screen
	public GameObject Texter;   //the script where dialogs are typed and printed
	public GameObject myplane;    // the trigger plane that enables dialog.
	
	/// <summary>
	/// Needed only when unlockspecial is set; radarOne is needed only when unlockradar is set.
	/// </summary>
	public GameObject playerOne;
	public GameObject radarOne;
	public bool instantiateplanes = false;  // part2 for spawning any assets into scene:wings, fighters or Ac130
	public GameObject plane1,plane2,plane3;
	
	public bool showbuttons = false; // part5 some dialogues might need buttons other dont
	public Texture2D buttons;
	public GameObject buttonshower;
	
	public bool unlockspecial=false,unlockradar=false;   // part6- unlocking special if locked.

	public void Update()
		{
		
		}

	/// <summary>
	/// Only the object assigned to myplane fires the dialogue; any other collider is ignored and
	/// the zone stays in place.
	/// </summary>
	public void OnTriggerEnter(Collider other)
		{	
		// when collider of the trigger plane meets player the dialogue is triggered.
		if(other.gameObject==myplane)
			{
				// part1 activate Texter and pass values-part1
				UnityRuntimeServices.Invoke(Texter.GetComponent("GUITalker"), "printMessage", new object[]{message, picture}, typeof(MonoBehaviour));
			// part2: check if a plane is needed to instantiate, if false check next trigger else big B52 support squad
			
				if(instantiateplanes)
					{	/*  --- dialog10 to dialog17 init support squad ---
						*	Spawns 3 different gameassets than passed with some position,every dialogue that uses this part
						* 	uses different horde thats why there is a lot to override 3 assets into the parameters. Not 
						* 	making a generic function for spawning wings&fighters&Ac130 that took position, asset, amount.
						* 	Because this way, this even does not need other class to get those values, less dependency 
						* 	overall. This way calm wings are planff1 and the strike asset is plane3 and Ac130 near the 
						* 	AWACS, if this number changes it would produce multiple destructions and array of GOs will be
						*  needed in order to manage them.
						* 
						* */
					
						Instantiate(plane1,new Vector3(-1300,20,100),Quaternion.identity);
						// The three spawn points are fixed world positions 20 units apart on each
						// axis, so every zone that spawns planes puts them at the same spot.
						Instantiate(plane2,new Vector3(-1320,20,120),Quaternion.identity);
						Instantiate(plane3,new Vector3(-1310,20,110),Quaternion.identity);
					}
					// part5 - special case showing specific buttons related to free motion that HUDRingmanager uses
				if(showbuttons)
					{	
						// The method name is a string; the buttons texture is the only argument
						// passed to ShowButtons.
						UnityRuntimeServices.Invoke(buttonshower.GetComponent("Buttonsfader"), "ShowButtons", new object[]{buttons}, typeof(MonoBehaviour));
					}
				// part 6 -dialog 2 unlock specials actual module weired resets its lock often so be cautioous
				if(unlockspecial)
					{
						// Sets the field through the runtime by name, so a renamed or missing
						// "speciallocked" member only fails when this zone is entered.
						RuntimeServices.SetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "speciallocked", false);
					}
				//part 7 -radar unlock -dialog 1
				if(unlockradar)
					{
						// The radar lock is reached by component and member name strings too, so
						// renaming "radarlocked" or "HUDRingmanager" breaks this unlock at run
						// time, not at compile time.
						RuntimeServices.SetProperty(radarOne.GetComponent("HUDRingmanager"), "radarlocked", false);
					}
				// Destroy plane and particle effect
						Destroy(gameObject);
		}
	}
	
	public void Main () {}
}
