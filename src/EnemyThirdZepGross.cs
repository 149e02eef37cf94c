/*
 * Each physics step, this enemy craft checks whether the object found in Start is within range and
 * still has health. If so, it turns toward that object, fires volleys of shot and shotbig copies,
 * spawns pairs of enemyspawn copies from time to time, and moves along its own up axis. Turning
 * and firing share state: every volley sets shootcooldown to 100 and sets locked, which stops
 * turning for 80 steps, so the craft holds its heading while the cooldown runs. Once
 * OnTriggerEnter has brought health to zero or below, the same FixedUpdate falls, pitches and
 * jitters the craft, then destroys it after deathcounter steps.
 */
using UnityEngine;

using System;

[Serializable]

public class EnemyThirdZepGross : MonoBehaviour
{
	
	/// <summary>
	/// FixedUpdate reads this without a null check, so Start must find an object with that name in
	/// the scene.
	/// </summary>
	public GameObject playerOne;
	public GameObject currentTarget;
	
	public GameObject shot;
	
	
	public GameObject shotbig;
		
	
	public GameObject enemyspawn;
	
	
	public float planespeed;
	
	public float maxspeed;
	
	public float planerotation;
	public float planeneigung;
		
	
	public int shootcooldown;
	
	public int spawncooldown;	
	
	public int health;
	
	
	public float downwards;
	
	public bool locked;
	public int lockedcounter;
	
	public int deathcounter;
	
	public float intensitaet;
		
	
	/// <summary>
	/// Unity applies serialized inspector values after construction, so values set in the inspector
	/// replace these defaults, and Start then overwrites planerotation anyway.
	/// </summary>
	public EnemyThirdZepGross()
	{
		
		playerOne= null;
		currentTarget=null;
		shot=null;
		
		planespeed = 0.3f;
		
		maxspeed=0.4F;
			
		planerotation = 0.5f;
		planeneigung = 0;

		
		shootcooldown = 0;
		
		spawncooldown=40;
		
		health= 1800;
		
		downwards = 0.05f;
		
		locked=false;
		lockedcounter=80;
		
		deathcounter=400;
		
		intensitaet=0.1f;
		
		}
	public void Start (){

			

		playerOne= GameObject.Find("PlaneNewBox");
	
		// This is the base turn in degrees per step. For example, an attackAngle of 130 uses the
		// 1.5 factor, giving 0.225 degrees per step.
		planerotation = 0.15f;
		
	}
	
	
	public void FixedUpdate()
	{
		
		
		
		// The squared-distance test avoids a square root; 28000 is roughly 167 units. Out of
		// range, the craft neither moves, turns, fires nor spawns, but the death branch below
		// still runs.
		if ((playerOne.transform.position- transform.position).sqrMagnitude< 28000){ currentTarget=playerOne;}
		else { currentTarget=null;}
		
		
		
		if((health>0)&&(currentTarget!=null))
		{	
		
			// This is the vector to the target from a point one unit to the ship's −right;
			// offsetleft measures from the +right point. The shorter one shows which side the
			// target is on, and if they are equal, no turn and no broadside happen.
			Vector3 offsetright = currentTarget.transform.position- (transform.position-transform.right);
			
			Vector3 offsetleft = currentTarget.transform.position-(transform.position+transform.right);

				
            // This is the unsigned angle, 0 to 180 degrees, between the heading (transform.up,
            // since movement translates along local y) and the direction to the target: 0 is dead
            // ahead, 180 dead astern.
            var attackAngle = Vector3.Angle(transform.up, currentTarget.transform.position- transform.position);
            
            if(!locked)
            
            {	
			// When the target is nearer the −right point, the craft turns by positive z steps
			// scaled by how far off the heading it is, most strongly (1.5×) between 120 and 150
			// degrees. The bounds are strict, so an angle exactly 5, 50, 80, 120 or 150, or at
			// most 0.5, gives no turn that step.
			if(offsetright.sqrMagnitude<offsetleft.sqrMagnitude){
				if(attackAngle>150){			
				 transform.Rotate(0,0, planerotation*1);
			}
				if((attackAngle>120)&&(attackAngle<150)){			
				 transform.Rotate(0,0, planerotation*1.5f);
			}
			
				if((attackAngle>80)&&(attackAngle<120)){		
			 	transform.Rotate(0,0, planerotation*1);
			}
				
			if((attackAngle>50)&&(attackAngle<80)){		
			 transform.Rotate(0,0, planerotation*0.7f);
			}
			
				if((attackAngle>5)&&(attackAngle<50)){	
				
				 transform.Rotate(0,0, planerotation*0.4f);
			}			
			if((attackAngle>0.5f)&&(attackAngle<5)){	
				
				 transform.Rotate(0,0, planerotation*0.2f);}
				
				}
		// This mirrors the block above with negated steps, for a target nearer the +right point.
		if(offsetright.sqrMagnitude>offsetleft.sqrMagnitude){
				if(attackAngle>150){			
				 transform.Rotate(0,0, planerotation*-1*1);
			}
				if((attackAngle>120)&&(attackAngle<150)){			
				 transform.Rotate(0,0, planerotation*-1*1.5f);
			}
			
				if((attackAngle>80)&&(attackAngle<120)){		
			 	transform.Rotate(0,0, planerotation*-1*1);
			}
				
			if((attackAngle>50)&&(attackAngle<80)){		
			 transform.Rotate(0,0, planerotation*-1*0.7f);
			}
			
				if((attackAngle>5)&&(attackAngle<50)){	
				
				 transform.Rotate(0,0, planerotation*-1*0.4f);
			}			
			if((attackAngle>0.5f)&&(attackAngle<5)){	
				
				 transform.Rotate(0,0, planerotation*-1*0.2f);}
				
				}}
			
			
			
			
			
			
			// This runs after the turning block, so a volley fired this step starts the countdown
			// next step. Turning resumes 80 steps later, about 20 steps before shootcooldown
			// allows another volley.
			if(locked){
			lockedcounter--;
			if(lockedcounter==0){
				lockedcounter=80;
				locked=false;
			}
			}
			
			
			if ((attackAngle<130)&&(attackAngle>70)&&(offsetright.sqrMagnitude<offsetleft.sqrMagnitude)&&(shootcooldown==0)){
			
				
							
				var pos0 = new Vector3(transform.position.x,transform.position.y,transform.position.z);

				Instantiate(shot, pos0-transform.up*14-transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y)+180,transform.eulerAngles.z));
				Instantiate(shot, pos0-transform.up*17-transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y)+180,transform.eulerAngles.z));	
				Instantiate(shot, pos0-transform.up*20-transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y)+180,transform.eulerAngles.z));
				Instantiate(shot, pos0-transform.up*23-transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y)+180,transform.eulerAngles.z));
				
				shootcooldown=100;
				locked=true;
				}
			
			// This is the same broadside to the +right side, without the extra 180 degrees about
			// y.
			if ((attackAngle<130)&&(attackAngle>70)&&(offsetright.sqrMagnitude>offsetleft.sqrMagnitude)&&(shootcooldown==0)){
			
				Instantiate(shot, transform.position-transform.up*14+transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*17+transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));	
				Instantiate(shot, transform.position-transform.up*20+transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*23+transform.right*(29)+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				
				shootcooldown=100;
				locked=true;
				}
			
			
				// The bow volley fires when the target is within 10 degrees of the heading: four
				// shots 75 units ahead, plus two shotbig copies 17 units ahead and 19 to each
				// side.
				if ((attackAngle<10)&&(shootcooldown==0)){
			
				Instantiate(shot, transform.position+transform.up*75+transform.right*9+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*75 -transform.right*9+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*75+transform.right*12+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*75 -transform.right*12+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shotbig, transform.position+transform.up*17+transform.right*19+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shotbig, transform.position+transform.up*17 -transform.right*19+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				shootcooldown=100;
				locked=true;
				}
				
				
				// The stern volley fires when the target is more than 170 degrees off the heading:
				// four shots 78 units behind.
				if ((attackAngle>170)&&(shootcooldown==0)){
			
				Instantiate(shot, transform.position-transform.up*78+transform.right*10+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-90),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*78 -transform.right*10+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-90),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*78+transform.right*14+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-90),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*78 -transform.right*14+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-90),transform.eulerAngles.z));
				shootcooldown=100;
				locked=true;
				}
				
				
				
				// The decrement comes after the firing checks in the step that set 100, so the
				// next volley comes exactly 100 steps later.
				if(shootcooldown>0){shootcooldown--;}
				
				
				
				
				
				
				
			// This counts only while alive and in range, so the first pair appears 40 in-range
			// steps after contact and then every 350.
			spawncooldown--;
				
			if(spawncooldown==0)	
			{
			
			// Two copies appear 50 units behind and 29 to either side, angled at y−45 and y−135.
			Instantiate(enemyspawn, transform.position-transform.up*50+transform.right*29+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-45),transform.eulerAngles.z));
			Instantiate(enemyspawn, transform.position-transform.up*50-transform.right*29+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y-135),transform.eulerAngles.z));
				
			spawncooldown=350;
			}	
				
			
			transform.Translate(0, planespeed, 0);
			
			// The 10% growth stops at the last value under maxspeed: 0.3, 0.33, 0.363, 0.3993; the
			// next value, 0.439, would exceed 0.4, so the speed stays at 0.3993.
			if(planespeed*1.1f<maxspeed){planespeed=planespeed*1.1f;}
		
			}
			
			//enemy tod
			
			if(health<=0){
			

			// what to do in case of "death"
			//somewhat fast downfall which will accelerate after a while, a slight jitter is nice 					
				
				
			
			Vector3 pos3 = transform.position;
			pos3.y = pos3.y-downwards;
			transform.position = pos3;
			
			// The fall step grows 1.5% per step from 0.05 and reaches 5 after about 310 steps,
			// before the 400-step deathcounter ends; the last multiply can leave it slightly above
			// 5.
			if(downwards<5){downwards=downwards*1.015f;}
			
	
			// The craft pitches 0.2 degrees per step about local x while still moving along up at
			// the last planespeed, so its path curves.
			transform.Rotate(-0.2f, 0, 0);
			transform.Translate(0, planespeed, 0);
		
				
				
			Jitter(intensitaet);
			// The jitter amplitude rises by 0.05 per step, from 0.1 to about 1 in roughly 18
			// steps.
			if(intensitaet<1){intensitaet=intensitaet+0.05f;}
				
			 
			deathcounter--;
			
			// The object is removed 400 steps after entering the death branch.
			if(deathcounter<=0){Destroy(gameObject);}
				
			}	


	}
	
	
	public void OnTriggerEnter(Collider other) {

		// Each trigger contact with an object tagged "bullet" costs 10, so 1800 health takes 180
		// hits; further hits only keep health at or below zero.
		if (other.gameObject.tag == "bullet") {
			health=health-10;
			
			}
	}


    public void Jitter(float heftigkeit)
    {
        // This adds a uniform offset in [−h/2, h/2] on each axis. The offsets are never undone, so
        // the position drifts as a random walk.
        transform.position += new Vector3((UnityEngine.Random.value * heftigkeit) - heftigkeit / 2, (UnityEngine.Random.value * heftigkeit) - heftigkeit / 2, (UnityEngine.Random.value * heftigkeit) - heftigkeit / 2);
    }
	
	
	public void Main(){}

}
