/*
 * Steers the battleplane box toward the closest "powerup" object or, failing that, into an escort
 * spot beside the player plane, and tilts the battleplane's visual to match. Update refills a lost
 * target, and FixedUpdate picks a mode by chance, moves the box, then sets the pitch. searchmode
 * and accompanymode pick which movement runs. Each mode move leaves one, and at most one, of them
 * set. anxiousness is a per-step percentage chance of retargeting: it creeps up while a target is
 * held and is forced to 100 in accompany mode, so an escorting plane re-checks for powerups almost
 * every step.
 */
using UnityEngine;

[System.Serializable]
public class EnemyFirst : MonoBehaviour
{
		/// <summary>
		/// Percent chance, per physics step, that FixedUpdate drops the current choice and looks
		/// again; 0 means no chance at all.
		/// </summary>
		public float anxiousness = 0;
		public GameObject currentTarget;
		public float planespeed = 0.8f;
		public float planerotation = 3;
		/// <summary>
		/// Battleplane box position from the previous physics step, read by the pitch code before
		/// it is overwritten at the end of FixedUpdate.
		/// </summary>
		public Vector3 oldposition;
		/// <summary>
		/// When set and a target exists, FixedUpdate runs UseSearchmode.
		/// </summary>
		public bool searchmode = false;
		/// <summary>
		/// When set, FixedUpdate runs UseAccompanymode and raises anxiousness to 100.
		/// </summary>
		public bool accompanymode = true;

		public void Update ()
		{
				GameObject myplayer = GameObject.Find ("PlaneNew");
	
				// Only refills an empty target: first the nearest powerup, else the player, and
				// any target farther than 100 units from this object (square 10000) is also
				// swapped for the player.
				if (currentTarget == null) {
						currentTarget = GetTarget ();

						anxiousness = 0; //reset anxiousness

						if (currentTarget == null) {
								currentTarget = myplayer;
								accompanymode = true;
								searchmode = false;
						}
			
						//if target is too far away, accompany
						if ((currentTarget.transform.position - transform.position).sqrMagnitude > 10000) {
								currentTarget = myplayer;
								accompanymode = true;
								searchmode = false;
						}
				}
		}
	
	
		public void FixedUpdate ()
		{
				//--------------------GET GameObjects and Components
				//--------------------PlaneNew -- own name
				//--------------------PlanePenelope -- battleplane in Scene
				//--------------------PlanePenelopeBox -- first parent of battleplane
				GameObject myplayer = GameObject.Find ("PlaneNew");
				Transform myBattleplanebox = GameObject.Find ("PlanePenelopeBox").transform;
				Transform myBattleplane = GameObject.Find ("PlanePenelope").transform;
		
				// With anxiousness 25, Random.value*100 falls below it about one step in four.
				if (Random.value * 100 < anxiousness) {
						anxiousness = 0;
						//Do not change powerup to new target
						if (currentTarget && currentTarget.tag == "powerup") {
								// A powerup target is swapped straight for the player here; the
								// mode flags keep their old values.
								currentTarget = myplayer;
						} else {
				
								//Search for new possible target
								GameObject newTarget = GetTarget ();
				
								//If target near, set new target
								if (newTarget) 
										if ((newTarget.transform.position - myBattleplanebox.transform.position).sqrMagnitude < 15000) {
												// The square of 15000 means a powerup within roughly
												// 122 units of the box, not of this object, starts
												// search mode.
												currentTarget = newTarget;
												searchmode = true;
												accompanymode = false;
										} else {
												accompanymode = true;
												searchmode = false;
										}
								else {
										accompanymode = true;
										searchmode = false;
								}
				
						}
			
						//anxiousness raises on powerups
				} else if (currentTarget) {
						// At 0.0002 per step a powerup chase needs 5000 steps to reach a 1% chance
						// of retargeting; following the player rises five times faster.
						if (currentTarget.tag == "powerup")
								anxiousness += .0002f;
						if (currentTarget == myplayer)
								anxiousness += .001f;
			
				}
		
				//--------------------Battleplane -- Search Mode 
				if (myBattleplanebox) {
						if (searchmode && currentTarget) {
								UseSearchmode ();
						}
				
						if (accompanymode) {
								UseAccompanymode();	
								// Forcing 100 makes the roll above succeed on nearly every
								// following step, so escort mode keeps checking for nearby
								// powerups.
								anxiousness = 100;
						}
				}
				
				//--------------------Barrelroll breaks EnemyFirst Update Rotation
				if (oldposition != null) {
						//--------------------Old position behind enemy
						Vector3 myOldPos = oldposition - myBattleplanebox.transform.position;
						// Angle between the box's backward direction and the way it came from last
						// step; it stays small on straight flight and grows as the box turns.
						float oldPosAngle = Vector3.Angle (myOldPos, myBattleplanebox.transform.right * (-1));
			
						// Points one unit behind and ahead along the box's forward axis; whichever
						// lies nearer the old position tells which side the turn came from.
						Vector3 myleft = oldposition - (myBattleplanebox.transform.position - myBattleplanebox.transform.forward);
						Vector3 myright = oldposition - (myBattleplanebox.transform.position + myBattleplanebox.transform.forward);
			
						if (!accompanymode) {
								if (myleft.sqrMagnitude < myright.sqrMagnitude) {							
										Vector3 leftAngles = myBattleplane.transform.localEulerAngles;
										// With a 3 degree angle this gives 345 on one side and,
										// below, 15 on the other, a pitch five times the turn
										// angle.
										leftAngles.x = 360 - (oldPosAngle) * 5;
										myBattleplane.transform.localEulerAngles = leftAngles;
					
								}
				
								if (myleft.sqrMagnitude > myright.sqrMagnitude) {
										Vector3 rightAngles = myBattleplane.transform.localEulerAngles;
										rightAngles.x = 0 + oldPosAngle * 5;
										myBattleplane.transform.localEulerAngles = rightAngles;
					
								}
						
						} else {
								// While the player is in a barrel roll, its pitch is not copied,
								// so the roll is not mirrored.
								if (myplayer.GetComponent<PlanebewegungRev> ().barrelrollleft == false && myplayer.GetComponent<PlanebewegungRev> ().barrelrollright == false) {
										Vector3 playerAngles = myBattleplane.transform.localEulerAngles;
										playerAngles.x = myplayer.transform.localEulerAngles.x;
										myBattleplane.transform.localEulerAngles = playerAngles;
								}
						}
				}
		
				// Must come after the pitch code, which needs last step's position.
				oldposition = myBattleplanebox.transform.position;
		}
	
		/// <summary>
		/// Scans every "powerup" object and keeps the one with the smallest squared distance to
		/// this object. It returns null when none exist, and ties keep the first found.
		/// </summary>
		public GameObject GetTarget ()
		{
				GameObject[] targets = null;
		
				targets = GameObject.FindGameObjectsWithTag ("powerup");
		
				GameObject closest = null;
				float closestDis = float.PositiveInfinity;
				Vector3 position = transform.position;
		
				foreach (GameObject go in targets) {
						Vector3 dist = go.transform.position - position;
						float newDist = dist.sqrMagnitude;
						if (newDist < closestDis) {
								closest = go;
								closestDis = newDist;
						}
				}
		
				return closest;
		}
	
		public void UseSearchmode ()
		{
				GameObject myplayer = GameObject.Find ("PlaneNew");
				Transform myBattleplanebox = GameObject.Find ("PlanePenelopeBox").transform;
				Transform myBattleplane = GameObject.Find ("PlanePenelope").transform;
	
		
				// Flight runs along the box's local x axis, so transform.right is its heading.
				myBattleplanebox.transform.Translate (planespeed, 0, 0);
	
				// Comparing distances to the points one unit behind and ahead on the forward axis
				// tells which side of the heading the target lies on.
				Vector3 sideleft = currentTarget.transform.position - (myBattleplanebox.transform.position - myBattleplanebox.transform.forward);
				Vector3 sideright = currentTarget.transform.position - (myBattleplanebox.transform.position + myBattleplanebox.transform.forward);
		
				// 0 means the target is straight ahead and 180 straight behind.
				float myAngle = Vector3.Angle (myBattleplanebox.transform.right, currentTarget.transform.position - myBattleplanebox.transform.position);
		
				// The turn rate depends on the angle band, for example 60 degrees gives
				// planerotation*0.7 per step. An angle exactly on a band edge, or below 0.5, turns
				// nothing that step.
				if (sideleft.sqrMagnitude < sideright.sqrMagnitude) {
						if (myAngle > 150)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.2f, 0);
						if (myAngle > 120 && myAngle < 150)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.8f, 0);
						if (myAngle > 80 && myAngle < 120)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.2f, 0);
						if (myAngle > 50 && myAngle < 80)
								myBattleplanebox.transform.Rotate (0, planerotation * .7f, 0);
						if (myAngle > 5 && myAngle < 50)
								myBattleplanebox.transform.Rotate (0, planerotation * .4f, 0);
						if (myAngle > .5f && myAngle < 5)
								myBattleplanebox.transform.Rotate (0, planerotation * .2f, 0);
				}
	
				// This side turns negatively and harder when the target is far behind: above 160
				// degrees it uses twice planerotation.
				if (sideleft.sqrMagnitude > sideright.sqrMagnitude) {
						if (myAngle > 160)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * 2, 0);
						if (myAngle > 120 && myAngle < 160)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * 1.5f, 0);
						if (myAngle > 80 && myAngle < 120)
								myBattleplanebox.transform.Rotate (0, planerotation * -1, 0);
						if (myAngle > 50 && myAngle < 80)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .7f, 0);
						if (myAngle > 5 && myAngle < 50)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .4f, 0);
						if (myAngle > .5f && myAngle < 5)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .2f, 0);
				}
		}
	
		/// <summary>
		/// Flies the box toward a spot 2 units to the player's right and 5 behind, matching speed
		/// to the player's as the gap closes.
		/// </summary>
		public void UseAccompanymode ()
		{
				GameObject myplayer = GameObject.Find ("PlaneNew");
				Transform myBattleplanebox = GameObject.Find ("PlanePenelopeBox").transform;
				Transform myBattleplane = GameObject.Find ("PlanePenelope").transform;
				float dis;
				float speedtmp;

				//Relative position right + 2, back + 5
		
				Vector3 pointl = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5;
		
				//Distance between point and battleplanebox
				Vector3 dist = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5 - myBattleplanebox.transform.position;
		
				// Stays 0, so the box does not move, when the squared gap is exactly 10, 80, 130
				// or 430, which fall in no band.
				float myspeed = 0;
		
				if (dist.sqrMagnitude < 10) {
						myspeed = myplayer.GetComponent<PlanebewegungRev> ().myspeed/2 ;
				} 
		
				if (dist.sqrMagnitude > 10 && dist.sqrMagnitude < 80) {
						dis = dist.sqrMagnitude;
						speedtmp = myplayer.GetComponent<PlanebewegungRev> ().myspeed ;
						// Rises linearly from half the player's speed at 10 to full at 80. With
						// player speed 0.6 and squared gap 45, it is 0.6 - 0.3/70*35 = 0.45.
						myspeed =  speedtmp - speedtmp /2 / 70 * (70 - (dis - 10));
				} 
				
				if (dist.sqrMagnitude > 80 && dist.sqrMagnitude < 130) {
						myspeed = myplayer.GetComponent<PlanebewegungRev> ().myspeed;
				} 
		
				if (dist.sqrMagnitude > 130 && dist.sqrMagnitude < 430) {
						dis = dist.sqrMagnitude;
						speedtmp = myplayer.GetComponent<PlanebewegungRev> ().myspeed;
						// Blends from the player's speed at 130 to planespeed at 430. With 0.6,
						// 0.8 and squared gap 280, it is 0.6 + 0.2/300*150 = 0.7.
						myspeed = speedtmp + (planespeed - speedtmp ) / 300 * (dis - 130);
				} 
				
				if (dist.sqrMagnitude > 430) {
						myspeed = planespeed;
				}
				 
				myBattleplanebox.transform.Translate (myspeed, 0, 0);
		
				Vector3 sideleft = pointl - (myBattleplanebox.transform.position - myBattleplanebox.transform.forward);
				Vector3 sideright = pointl - (myBattleplanebox.transform.position + myBattleplanebox.transform.forward);
		
				// Measured against dist, the vector from the box to the escort spot, so 0 means
				// the spot is dead ahead.
				float myAngle = Vector3.Angle (myBattleplanebox.transform.right, dist);
		
				if (sideleft.sqrMagnitude < sideright.sqrMagnitude) {
						if (myAngle > 150)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.2f, 0);
						if (myAngle > 120 && myAngle < 150)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.8f, 0);
						if (myAngle > 80 && myAngle < 120)
								myBattleplanebox.transform.Rotate (0, planerotation * 1.2f, 0);
						if (myAngle > 50 && myAngle < 80)
								myBattleplanebox.transform.Rotate (0, planerotation * .7f, 0);
						if (myAngle > 5 && myAngle < 50)
								myBattleplanebox.transform.Rotate (0, planerotation * .4f, 0);
						if (myAngle > 1 && myAngle < 5)
								myBattleplanebox.transform.Rotate (0, planerotation * .2f, 0);
						// This extra fine band, down to 0.1 degrees, lets the escort settle more
						// exactly than search mode, which stops turning below 0.5.
						if (myAngle > .1f && myAngle < 1)
								myBattleplanebox.transform.Rotate (0, planerotation * .05f, 0);
				}
	
				if (sideleft.sqrMagnitude > sideright.sqrMagnitude) {
						if (myAngle > 160)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * 2, 0);
						if (myAngle > 120 && myAngle < 160)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * 1.5f, 0);
						if (myAngle > 80 && myAngle < 120)
								myBattleplanebox.transform.Rotate (0, planerotation * -1, 0);
						if (myAngle > 50 && myAngle < 80)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .7f, 0);
						if (myAngle > 5 && myAngle < 50)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .4f, 0);
						if (myAngle > 1 && myAngle < 5)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .2f, 0);
						if (myAngle > .1f && myAngle < 1)
								myBattleplanebox.transform.Rotate (0, planerotation * -1 * .05f, 0);
				}
		}
}
