/*
 * Drives an AI racer each physics step along one of three checkpoint lists held by a shared
 * Racescript. It steers toward the current checkpoint and moves on to the next one when it gets
 * close. Start must run first so that racescript is read from racingobject. FixedUpdate then moves
 * the object along its local x axis and turns it through UseSearchmode. After the last checkpoint
 * it parks the racer far below the track and records its finishing place in the Racescript flags,
 * so racers sharing one Racescript claim places in the order they finish.
 */
using UnityEngine;
  
[System.Serializable] 
public class NPCRaceghost : MonoBehaviour {
    public int anglecounter = 0;
    public float directionAngle = 0.0f;
	/// <summary>
	/// Distance moved along local x per physics step; at a 0.02 s fixed step, 0.2 gives 10 units
	/// per second.
	/// </summary>
	public float myspeed = 0.2f;
    /// <summary>
    /// Base yaw in degrees per step, which UseSearchmode scales by 0.2 to 2 depending on how far
    /// the heading is off target.
    /// </summary>
    public float planerotation = 3;
    /// <summary>
    /// Index of the next checkpoint in the selected race array; reset to 0 on finish or abort.
    /// </summary>
    public int counter=0;
	/// <summary>
	/// Selects racearray1, racearray2 or racearray3; any other value makes FixedUpdate do nothing.
	/// </summary>
	public int activerace=1;
    public Vector3[] racingArray; 
    /// <summary>
    /// While false, FixedUpdate neither moves nor steers the racer.
    /// </summary>
    public bool running=false;
    public Vector3 leftside;
    public Vector3 rightside;
    public Vector3 currentTarget;
	/// <summary>
	/// Must be assigned before Start, which reads its Racescript component.
	/// </summary>
	public GameObject racingobject;
	public Racescript racescript;

	public NPCRaceghost(){
	}

	void Start () {
        GameObject plane = GameObject.Find("PlaneDummy");
		racescript = (Racescript)racingobject.GetComponent("Racescript");
    }

    public void FixedUpdate() {
        if (running) {
			// The three race blocks are separate ifs and do the same work against their own
			// arrays, so only the block matching activerace runs.
			if (activerace==1){
				// The move comes before steering, so the turn computed in this step takes effect
				// on the next step's move.
				this.transform.Translate(myspeed,0,0);

				// A counter below the array length means checkpoints remain; otherwise the racer
				// has passed the last one.
				if (counter<racescript.racearray1.length) {
					currentTarget=(Vector3)racescript.racearray1[counter];
					UseSearchmode();
				}
				else {
		            // Parks the racer at y = -1000, out of view, and rewinds counter for a later
		            // race.
		            int temp = -1000;
		            Vector3 tempvec = this.transform.position;
		            tempvec.y = temp;
					this.transform.position = tempvec;
					counter=0;
			     	// Claims the first unclaimed place: the first finisher sets firstfinished, the
			     	// second sets secondfinished, and the third and any later finisher set
			     	// thirdfinished.
			     	if (racescript.firstfinished==true) {
						if (racescript.secondfinished==true) {
							racescript.thirdfinished=true;
						}
						else {racescript.secondfinished=true;}
						}
					else {racescript.firstfinished=true;}
					running=false;
				}



				// Caps the height at 9 only when it exceeds 9.1, so heights between 9 and 9.1 are
				// left as they are.
				if (this.transform.position.y > 9.1f) {
					float temp = 9;
				    Vector3 tempvec = this.transform.position;
				    tempvec.y = temp;
					this.transform.position = tempvec;
				}

			    // Skipped after a finish in the same step, so the last checkpoint's box does not
			    // count the reset counter on to 1.
			    if (running && this.transform.position.x > currentTarget.x - 10) {
			        // The checkpoint test ignores y and counts only when x and z are both strictly
			        // within 10 units of the target. For example, target (100, 5, 200) counts for
			        // x in (90, 110) and z in (190, 210).
			        if (this.transform.position.x < currentTarget.x + 10) {
			            if (this.transform.position.z > currentTarget.z - 10) {
			                if (this.transform.position.z < currentTarget.z + 10) {
								if (counter > racescript.racearray1.length) {
	                                print("What????");
	                                int temp = -1000;
	                                Vector3 tempvec = this.transform.position;
	                                tempvec.y = temp;
        				            this.transform.position = tempvec;
								}
								else {
			           			 counter++;
								}
	                 		}
	           		    }
	    	        }
	            }
			 }


		// Second race, reading racearray2, with the same steering, height cap and finish-place
		// claim as the first.
		if (activerace==2){
			this.transform.Translate(myspeed,0,0);

			if (counter<racescript.racearray2.length) {
				currentTarget=(Vector3)racescript.racearray2[counter];
				UseSearchmode();
			}
			else {
	            int temp = -1000;
	            Vector3 tempvec = this.transform.position;
	            tempvec.y = temp;
				this.transform.position = tempvec;
				counter=0;
		     	if (racescript.firstfinished==true) {
					if (racescript.secondfinished==true) {racescript.thirdfinished=true;}
					else {racescript.secondfinished=true;}
					}
				else {racescript.firstfinished=true;}
				running=false;
			}



			if (this.transform.position.y > 9.1f) {
				float temp = 9;
			    Vector3 tempvec = this.transform.position;
			    tempvec.y = temp;
				this.transform.position = tempvec;
			}

		    // As in the first race, running is checked again so that a racer which just finished
		    // does not advance its reset counter.
		    if (running && this.transform.position.x > currentTarget.x - 10) {
		        if (this.transform.position.x < currentTarget.x + 10) {
		            if (this.transform.position.z > currentTarget.z - 10) {
		                if (this.transform.position.z < currentTarget.z + 10) {
							if (counter > racescript.racearray2.length) {
                                print("What????");
                                int temp = -1000;
                                Vector3 tempvec = this.transform.position;
                                tempvec.y = temp;
    				            this.transform.position = tempvec;
							}
							else {
		           		     counter++;
							}
                 		}
           		    }
    	        }
            }
		 }

		// Third race, reading racearray3 under the same steering, finish and checkpoint rules.
		if (activerace==3){
			this.transform.Translate(myspeed,0,0);

			if (counter<racescript.racearray3.length) {
				currentTarget=(Vector3)racescript.racearray3[counter];
				UseSearchmode();
			}
			else {
	            int temp = -1000;
	            Vector3 tempvec = this.transform.position;
	            tempvec.y = temp;
				this.transform.position = tempvec;
				counter=0;
		     	if (racescript.firstfinished==true) {
					if (racescript.secondfinished==true) {racescript.thirdfinished=true;}
					else {racescript.secondfinished=true;}
					}
				else {racescript.firstfinished=true;}
				running=false;
			}



			if (this.transform.position.y > 9.1f) {
				float temp = 9;
			    Vector3 tempvec = this.transform.position;
			    tempvec.y = temp;
				this.transform.position = tempvec;
			}

		    if (running && this.transform.position.x > currentTarget.x - 10) {
		        if (this.transform.position.x < currentTarget.x + 10) {
		            if (this.transform.position.z > currentTarget.z - 10) {
		                if (this.transform.position.z < currentTarget.z + 10) {
							if (counter > racescript.racearray3.length) {
                                print("What????");
                                int temp = -1000;
                                Vector3 tempvec = this.transform.position;
                                tempvec.y = temp;
    				            this.transform.position = tempvec;
							}
							else {
		           		     counter++;
							}
                 		}
           		    }
    	        }
            }
		 }

		}
	}


    /// <summary>
    /// Turns the racer about y toward currentTarget. leftside and rightside are the offsets to the
    /// target from points one unit behind and one unit ahead along transform.forward. The smaller
    /// one shows which side of the forward axis the target is on, and squared lengths avoid square
    /// roots. The angle is measured from transform.right, the travel direction, so 0 means dead
    /// ahead.
    /// </summary>
    public void UseSearchmode(){
           
        // These locals shadow the fields of the same names, which keep their values.
        Vector3 leftside = currentTarget - (transform.position - transform.forward);
        Vector3 rightside = currentTarget - (transform.position + transform.forward);
        
        float angle = Vector3.Angle(transform.right, currentTarget - transform.position);
        // Target on the -forward side: a positive yaw, which in Unity's left-handed frame swings
        // the +x heading toward -forward. For example, planerotation 3 and an angle of 100 give a
        // 3.6 degree turn this step.
        if (leftside.sqrMagnitude < rightside.sqrMagnitude) {
            if (angle > 150) {
   	            transform.Rotate(0, planerotation*1.2f, 0);
            }
            if (angle > 120 && angle < 150) {
    	        transform.Rotate(0, planerotation* 1.8f, 0);
            }
            if (angle > 80 && angle < 120) {
	            transform.Rotate(0, planerotation* 1.2f, 0);
            }
	        if (angle > 50 && angle < 80) {
    	        transform.Rotate(0, planerotation* 0.7f, 0);
            }
	        if (angle > 5 && angle < 50) {
    	        transform.Rotate(0, planerotation* 0.4f, 0);
            }
            // Angles of 1 degree or less, and values exactly on a band edge such as 5, 50, 80 or
            // 120, match no band and give no turn.
            if (angle > 1 && angle < 5) {
    	        transform.Rotate(0, planerotation* 0.2f, 0);
            }

        }
        // Target on the +forward side: a negative yaw with a steeper top band, so an angle over
        // 160 turns by 2 × planerotation. Equal lengths, with the target on the travel line, match
        // neither side.
        if (leftside.sqrMagnitude > rightside.sqrMagnitude) {
            if (angle > 160) {
	            transform.Rotate(0, planerotation* -1 * 2, 0);
            }
	        if (angle > 120 && angle < 160) {
	            transform.Rotate(0, planerotation* -1 * 1.5f, 0);
            }
	        if (angle > 80 && angle < 120) {
    	        transform.Rotate(0, planerotation* -1, 0);
            }
	        if (angle > 50 && angle < 80) {
    	        transform.Rotate(0, planerotation* -1 * 0.7f, 0);
            }
	        if (angle > 5 && angle < 50) {
    	        transform.Rotate(0, planerotation* -1 * 0.4f, 0);
            }
            if (angle > 1 && angle < 5) {
    	        transform.Rotate(0, planerotation* -1 * 0.2f, 0);
            }
         }
    }

	
    public void OnTriggerEnter(Collider other) { //PUBLIC METHOD
        if (other.gameObject.tag == "bullet") { 
		}
    }
	

	
	/// <summary>
	/// Stops and parks the racer as a finish does, but leaves the Racescript place flags alone, so
	/// no place is claimed.
	/// </summary>
	public void AbortRace(){
		int temp = -1000;
		Vector3 tempvec = this.transform.position;
		tempvec.y = temp;
		this.transform.position = tempvec;
		counter = 0;
		running = false;
	}


}
