/*
 * While magnetactive is set, this object pulses once every cooldownmax fixed steps. Each pulse
 * shakes every powerup-tagged object in a square around it and claims those not marked loose by
 * storing itself as their currentSucker. The material alpha fades by 0.05 per step and jumps by
 * 0.5 on each pulse.
 */
using UnityEngine;

[System.Serializable]
public class Suckscript : MonoBehaviour {

	public int cooldownmax = 13;
	public int cooldown;

	public bool magnetactive = false;
	
	public int maxdistance = 100;
	
	public void  FixedUpdate (){
		
		if(renderer.material.color.a >0)
			renderer.material.color = new Color( renderer.material.color.r,  renderer.material.color.g, renderer.material.color.b, renderer.material.color.a - 0.05f);
			
			if(magnetactive == true) {
				if(cooldown == 0){
					GiveSignals ();
					if(renderer.material.color.a < 1)
						renderer.material.color = new Color( renderer.material.color.r,  renderer.material.color.g, renderer.material.color.b, renderer.material.color.a + 0.5f);
					
					// The cooldown is set here and decremented later in the same step, so with 13
					// the next pulse comes exactly 13 fixed steps later.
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
			// maxdistance/10 is integer division, so 100 gives a half-width of 10 on x and z, and
			// 105 would also give 10. On y the target only has to lie above a point 100 units
			// below; there is no upper limit.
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
