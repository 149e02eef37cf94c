using UnityEngine;

[System.Serializable]
public class EelminerskriptFirst : MonoBehaviour
{

	public int anglecounter = 0; //counts the frames since the last angle change
	public float directionAngle = 0; //the angle the plane is supposed to fly
	public float myspeed = 0.6f; //in units per frame
	public float planerotation = 3; //how fast the plane may turn toward its target in degrees per frame

	public Vector3 leftside; //plane position plus a small vector to the left of the plane
	public Vector3 rightside; //same as leftside for the right
	public GameObject wolkenhotel; //his wayoint
	public GameObject currentTarget; //his goal (diamond or powerup actually)
	public GameObject magnet; //his magnet object (important: must be linked in the inspector)
	public GameObject shot; //the bullet fired at diamonds or powerups
	public int health = 1300;
	public int shootcooldown = 20;

	public int myheight = 8; //This decides how high the plane flies
	public bool ascent = true; //for raising and lowering the plane
	public bool descent = false;

	public GameObject talker; //the gameobject that is responsible for the talking text; needed to call "Printmessage") at the right time
	public Texture2D eelMinerFace; //picture for Eel Miner
	public Texture2D penelopeFace; //picture for Penelope

	public int startdelay = 100; //delay until the eel miner appears
	public int startcounter = 0;

	public bool currentmagnetstatus = false;

	public bool hit = false;
	public bool angry = false;
	public bool pissed = false;

	public string hitText = "";
	public string angryText = "What are you doing?? Stop shooting\nthe other miners you maniac!";
	public string pissedText = "";

	
	public void Start()
	{
		wolkenhotel = GameObject.Find("PlaneDummy");
	}


	public void FixedUpdate () 
	{
		// Stops counting at startdelay, so the miner starts moving after that many physics steps.
		if(startcounter<startdelay)startcounter+=1;

		//main if-body here for playerdead recognition
		if(wolkenhotel && startcounter>=startdelay)
		{
			//if below flight altitude fly up
			if (this.transform.position.y<myheight) transform.Translate(0,0.5f,0);
			//else if above flight altitude snap down to it
			if (this.transform.position.y>myheight)
			{
				Vector3 position = this.transform.position;
				position.y = myheight;
				this.transform.position = position;
			}


			//If there is no target, search for one
			if(currentTarget==null)
			{
			currentTarget = GetTarget();

				//accelerate a little when target is (re-)selected
				if(myspeed+0.002f<0.6f) 
				{
					myspeed+=0.002f;
					
					if(currentmagnetstatus==true) 
						DeactivateMagnet();
				}
			}


			//miner needs to get madder
			if(health<1300 && hit==false)
			{
				talker.GetComponent<GUITalker>().printMessage(hitText,eelMinerFace);
				hit=true;
			}

			if(health<1200 && angry==false)
			{
				talker.GetComponent<GUITalker>().printMessage(angryText,penelopeFace);
				angry=true;
			}

			if(health<900 && pissed==false)
			{
				talker.GetComponent<GUITalker>().printMessage(pissedText,eelMinerFace);
				pissed=true;
				// Switches the target to the player object; the null search above no longer runs
				// while it exists.
				currentTarget = GameObject.Find("PlaneNewBox");
			}




			//now dealing with current target
			if(currentTarget!=null && pissed==false)
			{

					UseSearchmode();

					// The magnet is on only while the target sits inside a 40 by 40 box around the
					// miner on x and z.
					if(currentTarget.transform.position.x > this.transform.position.x-20
					&& currentTarget.transform.position.x < this.transform.position.x+20
					&& currentTarget.transform.position.z > this.transform.position.z-20
					&& currentTarget.transform.position.z < this.transform.position.z+20) 
					{
						if(currentmagnetstatus == false) UseMagnet();
					}
					else 
					{
						if(currentmagnetstatus==true)
						DeactivateMagnet();
					}


				//slow down in the very near
				if((currentTarget.transform.position - this.transform.position).sqrMagnitude < 1000 && myspeed-0.002f>0.2f) myspeed-=0.002f;
					
				//speed up again when far away
				if((currentTarget.transform.position - this.transform.position).sqrMagnitude > 1000 && myspeed+0.002f<0.6f) myspeed+=0.002f;


				//target went to far away, drop him from the list
				if((currentTarget.transform.position - this.transform.position).sqrMagnitude > 100000) 
				{
					currentTarget=null;
				}

				//if there are two plugs but one is already cashed by someone else, redo search for an available one
				if(currentTarget!=null && currentTarget.tag=="powerup")
				if(currentTarget.GetComponent<Powerupscript>().loose==true) currentTarget=null;

			}


			if(currentTarget!=null && pissed==true) 
			{
				UseAttackMode();
			}


		this.transform.Translate(myspeed,0,0);


		// Beyond about 346 units from the waypoint, turns back toward it half a degree per step.
		if((this.transform.position - wolkenhotel.transform.position).sqrMagnitude > 120000) TurnChance();
		}
	}




	public void TurnChance()
	{

		//used when somewhere in space
		if(directionAngle<3)
		{
		directionAngle=Random.value*120+10;
		anglecounter=0;

		leftside = wolkenhotel.transform.position - (this.transform.position-this.transform.forward*10);
		rightside = wolkenhotel.transform.position - (this.transform.position+this.transform.forward*10);
		}

		else if(leftside.sqrMagnitude<rightside.sqrMagnitude)
		{
		this.transform.Rotate(0,0.5f,0);
		directionAngle-=0.5f;
		}

		else
		{
		this.transform.Rotate(0,-0.5f,0);
		directionAngle-=0.5f;
		}
	}


	public GameObject GetTarget()
	{
		//search for the closest powerup target
		GameObject[] diamonds = null;
		diamonds = GameObject.FindGameObjectsWithTag("powerup");

		GameObject bestTarget = null;
		int closestDistance = 20000; 
		Vector3 position = this.transform.position; //a shortcut for readability 

		foreach (GameObject target in diamonds) 
		{
			Vector3 diff = target.transform.position - position;
		    float currDistance = diff.sqrMagnitude;
			if(currDistance < closestDistance)
			{
				bestTarget = target;
				// Truncated to int; only ties closer than one squared unit can pick a different
				// target.
				closestDistance = (int)currDistance;
			}
		}

		return bestTarget;
	}

	public void UseSearchmode()
	{
		Vector3 lefta = currentTarget.transform.position - (this.transform.position-this.transform.forward);
		Vector3 righta = currentTarget.transform.position - (this.transform.position+this.transform.forward);
		float angle = Vector3.Angle(this.transform.right,currentTarget.transform.position - this.transform.position);
   		// Exactly equal distances, or angles on the band edges such as 150 or 5, turn nothing this
   		// step.
   		if(lefta.sqrMagnitude<righta.sqrMagnitude)
		{
			if(angle>150)
			{
				this.transform.Rotate(0,planerotation*1.2f,0);
			}
			if(angle>120 &&angle<150)
			{
				this.transform.Rotate(0,planerotation*1.8f,0);
			}
			if(angle>80&&angle<120)
			{
				this.transform.Rotate(0,planerotation*1.2f,0);
			}
			if(angle>50&&angle<80)
			{
				this.transform.Rotate(0,planerotation*0.7f,0);
			}
			if(angle>5&&angle<50)
			{
				this.transform.Rotate(0,planerotation*0.4f,0);
			}
			if(angle>1&&angle<5)
			{
				this.transform.Rotate(0,planerotation*0.2f,0);
			}
		}

		if(lefta.sqrMagnitude>righta.sqrMagnitude)
		{
			if(angle>160)
			{
				this.transform.Rotate(0,(planerotation*-1)*2,0);
			}
			if(angle>120 &&angle<160)
			{
				this.transform.Rotate(0,(planerotation*-1)*1.5f,0);
			}
			if(angle>80&&angle<120)
			{
				this.transform.Rotate(0,(planerotation*-1),0);
			}
			if(angle>50&&angle<80)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.7f,0);
			}
			if(angle>5&&angle<50)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.4f,0);
			}
			if(angle>1&&angle<5)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.2f,0);
			}
		}

	}

	
	public void UseMagnet()
	{
		magnet.GetComponent<Suckscript>().magnetactive=true;
		currentmagnetstatus=true;
	}

	public void DeactivateMagnet()
	{
		magnet.GetComponent<Suckscript>().magnetactive=false;
		currentmagnetstatus=false;
	}

	public void UseAttackMode()
	{
		Vector3 lefta = currentTarget.transform.position - (this.transform.position-this.transform.forward);
		Vector3 righta = currentTarget.transform.position - (this.transform.position+this.transform.forward);
		float angle = Vector3.Angle(this.transform.right,currentTarget.transform.position - this.transform.position);
   		if(lefta.sqrMagnitude<righta.sqrMagnitude)
		{
			if(angle>150)
			{
				this.transform.Rotate(0,planerotation*1.2f,0);
			}
			if(angle>120 &&angle<150)
			{
				this.transform.Rotate(0,planerotation*1.8f,0);
			}
			if(angle>80&&angle<120)
			{
				this.transform.Rotate(0,planerotation*1.2f,0);
			}
			if(angle>50&&angle<80)
			{
				this.transform.Rotate(0,planerotation*0.7f,0);
			}
			if(angle>5&&angle<50)
			{
				this.transform.Rotate(0,planerotation*0.4f,0);
			}
			if(angle>1&&angle<5)
			{
				this.transform.Rotate(0,planerotation*0.2f,0);
			}
		}

		if(lefta.sqrMagnitude>righta.sqrMagnitude)
		{
			if(angle>160)
			{
				this.transform.Rotate(0,(planerotation*-1)*2,0);
			}
			if(angle>120 &&angle<160)
			{
				this.transform.Rotate(0,(planerotation*-1)*1.5f,0);
			}
			if(angle>80&&angle<120)
			{
				this.transform.Rotate(0,(planerotation*-1),0);
			}
			if(angle>50&&angle<80)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.7f,0);
			}
			if(angle>5&&angle<50)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.4f,0);
			}
			if(angle>1&&angle<5)
			{
				this.transform.Rotate(0,(planerotation*-1)*0.2f,0);
			}
		}

		if(angle<10 && shootcooldown==0)
		{
			Instantiate(shot, this.transform.position+this.transform.right*4, this.transform.rotation);
			Instantiate(shot, this.transform.position+this.transform.forward+this.transform.right*4, this.transform.rotation);
			Instantiate(shot, this.transform.position+this.transform.forward*2+this.transform.right*4, this.transform.rotation);
			Instantiate(shot, this.transform.position-this.transform.forward+this.transform.right*4, this.transform.rotation);
			Instantiate(shot, this.transform.position-this.transform.forward*2+this.transform.right*4, this.transform.rotation);
			// 40 steps pass between volleys.
			shootcooldown=40;
			
		}
		if(shootcooldown>0)shootcooldown-=1;
	}


	public void OnTriggerEnter(Collider other)
	{
	
		// Each bullet takes 20 health; health can go below zero.
		if(other.gameObject.tag == "bullet")
		{
			health=health-20;
		}
	}


	public void SayRandomQuote()
	{
		// Gives 0 to 5; Random.value can be 1, giving 6, which prints nothing.
		int result = (int)Mathf.Floor(Random.value*6);
		if(result==0)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);
		if(result==1)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);
		if(result==2)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);
		if(result==3)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);
		if(result==4)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);
		if(result==5)talker.GetComponent<GUITalker>().printMessage("That does it! You are going down\nkid! enjoy your fall!",talker.GetComponent<GUITalker>().face2);

	}
}
