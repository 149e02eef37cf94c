/*
 * Each frame this looks up two box transforms and the main camera object by name, keeping them
 * only in local variables.
 */
using UnityEngine;

[System.Serializable]
public class Showerscript : MonoBehaviour {
	
	public void  Start (){
	}
	
	public void  Update (){
		Transform shower = GameObject.Find ("PlanePenelopeBox") .transform;
		Transform showerpos = GameObject.Find ("PlaneNewBox") .transform;
		
		GameObject raindrop = GameObject.Find ("MainCamera");
	}
}
