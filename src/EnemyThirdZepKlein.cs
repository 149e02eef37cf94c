/*
 * Each physics step, this smaller enemy craft turns toward the object found in Start while it is
 * in range and the craft has health, fires side or bow volleys, and moves along its up axis. When
 * health reaches zero it falls, pitches and jitters until destroyed. A volley sets shootcooldown
 * to 100 and locked, which halts turning for 80 steps. Unlike EnemyThirdZepGross, it spawns no
 * other objects and has no stern volley.
 */
using UnityEngine;

using System;

[Serializable]

public class EnemyThirdZepKlein : MonoBehaviour
{
	
	public GameObject playerOne;
	public GameObject currentTarget;
	
	public GameObject shot;

	public GameObject shotbig;
		
	
	public float planespeed;
	
	public float maxspeed;
	
	public float planerotation;
	public float planeneigung;
		
	
	public int shootcooldown;
		
	
	public int health;
	
	
	public float downwards;
	
	public bool locked;
	public int lockedcounter;
	
	public int deathcounter;
	
	public float intensitaet;
		
	
	/// <summary>
	/// Inspector values replace these defaults after deserialization, and Start overwrites
	/// planerotation with 0.2.
	/// </summary>
	public EnemyThirdZepKlein()
	{
		
		playerOne= null;
		currentTarget=null;
		shot=null;
		
		planespeed = 0.3f;
		
		maxspeed=0.4F;
			
		planerotation = 0.5f;
		planeneigung = 0;

		
		shootcooldown = 0;
		
		
		health= 1800;
		
		downwards = 0.05f;
		
		locked=false;
		lockedcounter=80;
		
		deathcounter=400;
		
		intensitaet=0.1f;
		
		}
	public void Start (){

		playerOne= GameObject.Find("PlaneNewBox");
		
		planerotation = 0.2f;
		
		}
	
	
	public void FixedUpdate()
	{
		
		
		// The range test uses squared distance; 22000 is roughly 148 units. Outside that range the
		// craft stays still and only the death branch can run.
		if ((playerOne.transform.position- transform.position).sqrMagnitude<22000){ currentTarget=playerOne;}
		else { currentTarget=null;}
		
		
		
		if((health>0)&&(currentTarget!=null))
		{	
		
			// These are the distances from points one unit to the −right and +right of the ship;
			// comparing their squares shows which side the target is on, and equal values give no
			// turn or broadside.
			Vector3 offsetright = currentTarget.transform.position- (transform.position-transform.right);
			
			Vector3 offsetleft = currentTarget.transform.position-(transform.position+transform.right);

				
            // This is the unsigned angle, 0 to 180 degrees, between the heading (transform.up) and
            // the target direction.
            var attackAngle = Vector3.Angle(transform.up, currentTarget.transform.position- transform.position);
            
            if(!locked)
            
            {	
			// The craft turns by positive z steps, most strongly between 120 and 150 degrees; with
			// planerotation at 0.2, that band turns 0.3 degrees per step. Angles exactly on a band
			// edge, or at most 0.5, give no turn.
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
		// These are the mirrored negative turns for a target nearer the +right point.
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
			
			
			
			
			
			
			// The lock countdown runs after turning, so turning resumes about 80 steps after a
			// volley.
			if(locked){
			lockedcounter--;
			if(lockedcounter==0){
				lockedcounter=80;
				locked=false;
			}
			}
			
			
			// This broadside fires to the +right when the target is 70 to 110 degrees off the
			// heading and nearer the +right point: four shots 18 units out, 3 units apart, from
			// −7.5 to +1.5 along up.
			if ((attackAngle<110)&&(attackAngle>70)&&(offsetright.sqrMagnitude>offsetleft.sqrMagnitude)&&(shootcooldown==0)){
			

				Instantiate(shot, transform.position-transform.up*7.5f+transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*4.5f+transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));	
				Instantiate(shot, transform.position-transform.up*1.5f+transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*1.5f+transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y),transform.eulerAngles.z));
				
				shootcooldown=100;
				locked=true;
				}
			
			// This is the same volley mirrored to −right and turned a further 180 degrees about y.
			if ((attackAngle<110)&&(attackAngle>70)&&(offsetright.sqrMagnitude<offsetleft.sqrMagnitude)&&(shootcooldown==0)){
			
				Instantiate(shot, transform.position-transform.up*7.5f-transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+180),transform.eulerAngles.z));
				Instantiate(shot, transform.position-transform.up*4.5f-transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+180),transform.eulerAngles.z));	
				Instantiate(shot, transform.position-transform.up*1.5f-transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+180),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*1.5f-transform.right*18+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+180),transform.eulerAngles.z));
				
				shootcooldown=100;
				locked=true;
				}
			
			
				// The bow volley fires within 10 degrees of the heading: two shots 40 units ahead
				// and 6 to each side, with one shotbig centred between them.
				if ((attackAngle<10)&&(shootcooldown==0)){
			
				Instantiate(shot, transform.position+transform.up*40+transform.right*6+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shot, transform.position+transform.up*40 -transform.right*6+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				Instantiate(shotbig, transform.position+transform.up*40+transform.right*0+transform.forward*5,Quaternion.Euler((transform.eulerAngles.x)+90,(transform.eulerAngles.y+90),transform.eulerAngles.z));
				
				shootcooldown=100;
				locked=true;
				}
				
				
				
				// Decrementing after the checks keeps volleys exactly 100 steps apart.
				if(shootcooldown>0){shootcooldown--;}
				
				
				
			
			transform.Translate(0, planespeed, 0);
			
			// Speed climbs 0.3, 0.33, 0.363, 0.3993 and stops there, since a further 10% would
			// pass maxspeed 0.4.
			if(planespeed*1.1f<maxspeed){planespeed=planespeed*1.1f;}
		
			}
			
			if(health<=0){
			

			// what to do in case of "death"
			//somewhat fast downfall which will accelerate after a while					
				
				
			
			Vector3 pos3 = transform.position;pos3.y = pos3.y-downwards;transform.position = pos3;
			
			// The fall step grows only 1% per step, so by the end of 400 steps it is about 0.05 ×
			// 1.01^400 ≈ 2.7 and never reaches the cap of 5.
			if(downwards<5){downwards=downwards*1.01f;}
			
	
			// The craft pitches 0.2 degrees per step about local x while still moving forward at
			// the last planespeed.
			transform.Rotate(-0.2f, 0, 0);
			transform.Translate(0, planespeed, 0);
			
				
				
			 Jitter(intensitaet);
			// The jitter amplitude climbs from 0.1 by 0.05 per step to about 1.
			if(intensitaet<1){intensitaet=intensitaet+0.05f;}
			
			deathcounter--;
			if(deathcounter<=0){Destroy(gameObject);}
				
			}


	}
	
	
	public void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "bullet") {
			// Each trigger contact with a "bullet"-tagged object subtracts 10, so 1800 health
			// lasts 180 hits.
			health=health-10;


			}
	}


    

    
 
    public void Jitter(float heftigkeit)
    {
        // A random offset in [−h/2, h/2] is added on each axis and builds up from call to call.
        transform.position += new Vector3((UnityEngine.Random.value * heftigkeit) - heftigkeit / 2, (UnityEngine.Random.value * heftigkeit) - heftigkeit / 2, (UnityEngine.Random.value * heftigkeit) - heftigkeit / 2);
    }
	
	
	public void Main(){}

}
