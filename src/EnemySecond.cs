/*
 * Flies an enemy toward the object named "PlaneNewBox", firing a shot whenever it points within 10
 * degrees of it and its 100-step cooldown has run out. Bullets that enter its trigger lower
 * health, and at zero or less it falls faster each step, tumbles and fades out. It destroys itself
 * once more than 200 units from its target.
 */
using UnityEngine;

[System.Serializable]
public class EnemySecond : MonoBehaviour
{
	public GameObject playerOne = null;
	
	public  GameObject currentTarget = null;
	public  GameObject shot = null;
	
	public  float planespeed = 0.3f;
	public  float maxspeed = 0.4f;
	public  float planerotation = 0.5f;
	
	public int shootcooldown = 0;
	public int health = 100;
	public float downwards =0.05f;
	
	
	public void  Start ()
	{
		// Looked up once, so FixedUpdate relies on it existing from the first physics step on.
		currentTarget = GameObject.Find ("PlaneNewBox");
		
	}
	
	
	public void  FixedUpdate (){
		Vector3 myleft = currentTarget.transform.position - (transform.position - transform.forward);
		Vector3 myright = currentTarget.transform.position - (transform.position + transform.forward);
		
		float myAngle = Vector3.Angle (transform.right, currentTarget.transform.position - transform.position);
		
		// Turns toward the side of the heading, its local x axis, on which the target lies, with a
		// rate set by the angle band; unlike the first enemy, both sides use equal rates.
		if (myleft.sqrMagnitude < myright.sqrMagnitude) {
			if (myAngle > 150)transform.Rotate (0, planerotation * 1.2f, 0);
			if (myAngle > 120 && myAngle < 150)transform.Rotate (0, planerotation * 1.8f, 0);
			if (myAngle > 80 && myAngle < 120)transform.Rotate (0, planerotation * 1.2f, 0);
			if (myAngle > 50 && myAngle < 80)transform.Rotate (0, planerotation * .7f, 0);
			if (myAngle > 5 && myAngle < 50)transform.Rotate (0, planerotation * .4f, 0);
			if (myAngle > .5f && myAngle < 5)transform.Rotate (0, planerotation * .2f, 0);
		}
		
		if (myleft.sqrMagnitude > myright.sqrMagnitude) {
			if (myAngle > 150)transform.Rotate (0, planerotation * -1 * 1.2f, 0);
			if (myAngle > 120  && myAngle < 150)transform.Rotate (0, planerotation * -1 * 1.8f, 0);
			if (myAngle > 80 && myAngle < 120) transform.Rotate (0, planerotation * -1 * 1.2f, 0);
			if (myAngle > 50 && myAngle < 80) transform.Rotate (0, planerotation * -1 * .7f, 0);
			if (myAngle > 5 && myAngle < 50) transform.Rotate (0, planerotation * -1 * .4f, 0);
			if (myAngle > .5f && myAngle < 5) transform.Rotate (0, planerotation * -1 * .2f, 0);
		}
		
		
		// Dead planes keep turning and flying but stop firing.
		if(myAngle<10 && shootcooldown == 0 && health > 0){
			Instantiate (shot, transform.position, transform.rotation);
			print ("FIRE");
			
			shootcooldown=100;
		}
		
		if(shootcooldown>0)shootcooldown--;
		
			transform.Translate (planespeed, 0, 0);
		
		// Grows 10% per step only while the result stays under maxspeed: 0.3, 0.33, 0.363, 0.3993,
		// then it holds there.
		if (planespeed * 1.1f < maxspeed)	planespeed *= 1.1f;
	
		if (health <= 0) {
			
			Vector3 fallposition = transform.position;
			fallposition.y -= (downwards);
			transform.position = fallposition;
			// The fall grows 2% per step, so it reaches about 0.1 per step after some 35 steps.
			downwards*=1.02f;
			transform.Rotate(10.2f,20.7f,19.9f);
			
			foreach (Renderer myrenderer in GetComponentsInChildren(typeof(Renderer))) {
				if (myrenderer.material.color.a > 0){
					Color fadecolor = myrenderer.material.color;
					// From full alpha, 80 steps make the renderer fully transparent.
					fadecolor.a -= .0125f;
					myrenderer.material.color = fadecolor;

				}
			}
		}
	//Remove not reachable Enemies!!!
		if (( transform.position-currentTarget.transform.position).sqrMagnitude >40000)		Destroy(gameObject);
			
	}
	
	
	
	public void OnTriggerEnter(Collider other) {
		// Three hits take 100 to 60, 20, then -20, which starts the fall.
		if(other.gameObject.tag =="bullet")health-=40;
		
	}
}
