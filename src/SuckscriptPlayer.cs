/*
 * This is the player's powerup magnet: the left mouse button, or the Suck input axis above 0.4,
 * triggers the same pulse, square search and currentSucker claim as Suckscript, throttled by
 * cooldownmax. SaveLoader saves and restores maxdistance here, so the search range carries across
 * scenes.
 */
using UnityEngine;

[System.Serializable]
public class SuckscriptPlayer : MonoBehaviour {

	public int cooldownmax = 13;
	public int cooldown;

	public bool magnetactive = false;
	
	public int maxdistance = 100;
	
	public void  FixedUpdate (){
		// Alpha falls by 0.05 per fixed step and rises by 0.5 per pulse. A pulse from alpha 0
		// shows at 0.5 and fades out over the next 10 steps.
		if(renderer.material.color.a >0)
			renderer.material.color = new Color( renderer.material.color.r,  renderer.material.color.g, renderer.material.color.b, renderer.material.color.a - 0.05f);
		
			if(Input.GetKey(KeyCode.Mouse0)) {
			if(cooldown == 0){
				GiveSignals ();
				if(renderer.material.color.a < 1)
					renderer.material.color = new Color( renderer.material.color.r,  renderer.material.color.g, renderer.material.color.b, renderer.material.color.a + 0.5f);
				
				cooldown = cooldownmax;
				}
			}
		
			// Both checks need cooldown 0 and the first one sets it. Holding the mouse and the
			// axis together still gives at most one pulse per step, and with the default one pulse
			// every 13 steps.
			if(Input.GetAxis("Suck") !=0 && Input.GetAxis("Suck") > 0.4f) {
			if(cooldown == 0){
				GiveSignals ();
				if(renderer.material.color.a < 1)
					renderer.material.color = new Color( renderer.material.color.r,  renderer.material.color.g, renderer.material.color.b, renderer.material.color.a + 0.5f);
				
				cooldown = cooldownmax;
				}
			}
		
			if(cooldown > 0)
				cooldown -= 1;
			
	}
		
	public void  GiveSignals (){
		GameObject[] AaS = null;
		AaS = GameObject.FindGameObjectsWithTag ("powerup");
		
		for( int i=0; i < AaS.Length; i++ ) {
			if(AaS[i].transform.position.x > transform.position.x - maxdistance/10) {
				if(AaS[i].transform.position.x < transform.position.x + maxdistance/10) {
					if(AaS[i].transform.position.z > transform.position.z - maxdistance/10) {
						if(AaS[i].transform.position.z < transform.position.z + maxdistance/10) {
							if(AaS[i].transform.position.y > transform.position.y - 100) {
								(AaS[i].GetComponent("Powerupscript") as Powerupscript).ShakeObject( 5 );
								if((AaS[i].GetComponent("Powerupscript") as Powerupscript).loose == false)
									(AaS[i].GetComponent("Powerupscript") as Powerupscript).currentSucker = gameObject;
							}
						}
					}
				}
			}
		}
	}
}
