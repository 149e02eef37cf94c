/*
 * Flies an AI craft endlessly around a loop of waypoints, steering each physics step toward the
 * current one. FixedUpdate moves it along its local x axis and calls UseSearchmode to turn it
 * toward currentTarget. It advances counter when the craft enters a 20 by 20 square around the
 * waypoint in x and z, and wraps back to the first waypoint after the last.
 */
using UnityEngine;

[System.Serializable]
public class NPCRumflieger : MonoBehaviour {
    public int anglecounter = 0;
    public float directionAngle = 0.0f;
	public float myspeed = 0.2f;
    /// <summary>
    /// Base yaw in degrees per step; the default of 1 gives gentler turns than a value of 3.
    /// </summary>
    public float planerotation = 1;
    public int counter=0;
    /// <summary>
    /// Set in the inspector; it must hold at least one entry, because FixedUpdate indexes it every
    /// step while running.
    /// </summary>
    public Vector3[] racingArray; 
    /// <summary>
    /// Starts true, so the craft begins circling as soon as the scene runs.
    /// </summary>
    public bool running=true;
    public Vector3 leftside;
    public Vector3 rightside;
    public Vector3 currentTarget;


    public void FixedUpdate() {
        if (running) {
			this.transform.Translate(myspeed,0,0);

            currentTarget = racingArray[counter];
			UseSearchmode();

            // Only x and z are compared, so height differences never block reaching a waypoint.
            if (transform.position.x > currentTarget.x - 10) {
                if (transform.position.x < currentTarget.x + 10) {
                    if (transform.position.z > currentTarget.z - 10) {
                        if (transform.position.z < currentTarget.z + 10) {
							// Wraps around: with four waypoints counter runs 0, 1, 2, 3, and
							// reaching the fourth sets it back to 0.
							if (counter < racingArray.Length-1) {
                                counter++;
							}
							else {
                                counter = 0;
                        	}
                 		}
           		    }
    	        }
            }
		}
	}


    /// <summary>
    /// A smaller squared distance from the point one unit behind along forward means the target is
    /// on the -forward side and the yaw is positive. The angle from transform.right sets the size,
    /// from 0.2 to 2 times planerotation, with no turn at 1 degree or less.
    /// </summary>
    public void UseSearchmode(){
           
        Vector3 leftside = currentTarget - (transform.position - transform.forward);
        Vector3 rightside = currentTarget - (transform.position + transform.forward);
        
        float angle = Vector3.Angle(transform.right, currentTarget - transform.position);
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
            if (angle > 1 && angle < 5) {
    	        transform.Rotate(0, planerotation* 0.2f, 0);
            }

        }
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
}
