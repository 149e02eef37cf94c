/*
 * Chases the "PlaneNewBox" object, turning its body and banking its grafik child toward the turn,
 * and fires a shot when it points within 10 degrees. After each shot it stops steering until a
 * counter runs out. On death it may drop a health crate or a money crate once, then glides down
 * while rolling and fading. It destroys itself beyond 200 units from its target.
 */
using UnityEngine;

[System.Serializable]
public class EnemyThirdEasy : EnemyThird
{
		public GameObject playerOne = null;
	
		public GameObject currentTarget = null;
		public GameObject shot = null;
		public GameObject grafik;
	
		public float planespeed = 0.3f;
		public float maxspeed = 0.4f;
		public float planerotation = 0.5f;
		public float planeneigung = 0;
	
		public int shootcooldown = 0;
		public float downwards = 0.05f;
	
		public bool locked	=	false;
		public int lockedcounter	=	80;
	
		public bool dropped;
		public GameObject healthcrate;
		public GameObject moneycrate;
	
		public void  Start ()
		{
				currentTarget = GameObject.Find ("PlaneNewBox");
		
				// Overrides any inspector value, so the turn rate is always 2 once play starts.
				planerotation = 2f;
		}
	
		/// <summary>
		/// Sets only the x Euler angle of the grafik child; values just under 360 bank one way and
		/// small ones the other.
		/// </summary>
		private void SetGrafikTilt (float tilt)
		{
				Vector3 angles = grafik.transform.localEulerAngles;
				angles.x = tilt;
				grafik.transform.localEulerAngles = angles;
		}
	
		public void  FixedUpdate ()
		{
				Vector3 myleft = currentTarget.transform.position - (transform.position - transform.forward);
				Vector3 myright = currentTarget.transform.position - (transform.position + transform.forward);
		
				float myAngle = Vector3.Angle (transform.right, currentTarget.transform.position - transform.position);
		
		
				// Steering is skipped while locked, so after a shot the plane flies straight on.
				if (locked == false) {
		
						if (myleft.sqrMagnitude < myright.sqrMagnitude) {
								if (myAngle > 150) {
										transform.Rotate (0, planerotation * 1f, 0);
										SetGrafikTilt (340);
								}
								if (myAngle > 120 && myAngle < 150) {
										transform.Rotate (0, planerotation * 1.5f, 0);
										SetGrafikTilt (330);
								}
								if (myAngle > 80 && myAngle < 120) {
										transform.Rotate (0, planerotation * 1f, 0); 
										SetGrafikTilt (340);
								}
								if (myAngle > 50 && myAngle < 80) {
										transform.Rotate (0, planerotation * .7f, 0);
										SetGrafikTilt (346);
								}
								if (myAngle > 5 && myAngle < 50) {
										transform.Rotate (0, planerotation * .4f, 0);
										SetGrafikTilt (352);
								}
								if (myAngle > .5f && myAngle < 5) {
										transform.Rotate (0, planerotation * .2f, 0);
										SetGrafikTilt (0);
								}
						}
		
						if (myleft.sqrMagnitude > myright.sqrMagnitude) {
								if (myAngle > 150) {
										transform.Rotate (0, planerotation * -1 * 1f, 0);
										SetGrafikTilt (20);
								}
								if (myAngle > 120 && myAngle < 150) {
										transform.Rotate (0, planerotation * -1 * 1.5f, 0);
										SetGrafikTilt (30);
								}
								if (myAngle > 80 && myAngle < 120) {
										transform.Rotate (0, planerotation * -1 * 1f, 0);
										SetGrafikTilt (20);
								}
								if (myAngle > 50 && myAngle < 80) {
										transform.Rotate (0, planerotation * -1 * .7f, 0);
										SetGrafikTilt (14);
								}
								if (myAngle > 5 && myAngle < 50) {
										transform.Rotate (0, planerotation * -1 * .4f, 0);
										SetGrafikTilt (8);
								}
								if (myAngle > .5f && myAngle < 5) {
										transform.Rotate (0, planerotation * -1 * .2f, 0);
										SetGrafikTilt (0);
								}
						}
		
				}
		
				if (locked == true) {
						lockedcounter--;
						// The first lock lasts the starting 80 steps, and each later one lasts 120
						// because the counter is reset here.
						if (lockedcounter == 0) {
								lockedcounter = 120;
								locked = false;
						}
				}
				
		
				if (myAngle < 10 && shootcooldown == 0 && health > 0) {
						// Spawned one unit below the body.
						Instantiate (shot, transform.position - transform.up, transform.rotation);
			
						shootcooldown = 100;
						// Set after steering, so the straight run starts on the next step.
						locked = true;
				}
		
				if (shootcooldown > 0)
						shootcooldown--;
		
				transform.Translate (planespeed, 0, 0);
		
				if (planespeed * 1.1f < maxspeed)
						planespeed *= 1.1f;
	
				if (health <= 0) {
			
						if (dropped == false) {
								// Two separate rolls: about a 10% chance of a health crate, and
								// otherwise about a 20% chance of a money crate placed 3 units
								// along forward.
								if (Mathf.Floor (Random.value * 10) == 6)
										Instantiate (healthcrate, transform.position, Quaternion.identity);
								else if (Mathf.Floor (Random.value * 10) >= 8)
										Instantiate (moneycrate, transform.position + transform.forward * 3, Quaternion.identity);
				
				
								// Makes the drop happen only once, even though this branch runs
								// every step after death.
								dropped = true;
						}
			
						grafik.transform.Rotate (0, 0, -0.8f);
						// Descends in local space, one unit down and half a unit forward per step.
						transform.Translate (.5f, -1, 0);
			
						foreach (Renderer myrenderer in GetComponentsInChildren(typeof(Renderer))) {
								if (myrenderer.material.color.a > 0) {
										Color fadecolor = myrenderer.material.color;
										// From full alpha, 100 steps make each renderer
										// transparent.
										fadecolor.a -= .01f;
										myrenderer.material.color = fadecolor;
								}
						}
				}
				//Remove not reachable Enemies!!!
				if ((transform.position - currentTarget.transform.position).sqrMagnitude > 40000)
						Destroy (gameObject);
			
		}
	
	
	
		public void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "bullet")
						health -= 40;
		}
}
