/*
 * Flies a player craft in a Unity scene. FixedUpdate runs a timed climb at the start, then each
 * physics step moves playerBox forward by myspeed, eases the speed and steering, refills the trick
 * bar and health, counts down cooldowns, reads stick and keyboard input and fires the weapon
 * picked by shoottype. Update turns quick repeated presses into tricks, loads levels, toggles
 * menus and calls StartEnd once health is gone. Each trick method advances its own step counter
 * once per FixedUpdate and clears its flag at a fixed count. UseCamera then moves the camera after
 * the player, pulled toward nearby enemies or the race checkpoint.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PlanebewegungRev : MonoBehaviour
{
 /// <summary>
 /// Distance playerBox moves along its local x axis on each physics step. Tricks and StartEnd
 /// overwrite it directly.
 /// </summary>
 public float myspeed = 0.5f;
 public float maxspeed = 0.7f;
 public float minspeed = 0.2f;
 /// <summary>
 /// Recomputed every step as the midpoint of minspeed and maxspeed, so the inspector value is
 /// ignored. With the defaults it is (0.7-0.2)/2+0.2 = 0.45.
 /// </summary>
 public float middlespeed = 0.7f;
 /// <summary>
 /// Speed change per step while accelerating or braking. Braking on the stick uses 1.5 times this.
 /// </summary>
 public float acceleration = 0.01f;
 /// <summary>
 /// Divisor on stick steering. With 2, full stick adds 0.5 to myrotation per step.
 /// </summary>
 public float turncapability = 2;
 public float myrotation = 0;
 public float axisrotation=0;
 /// <summary>
 /// Trick energy, capped at 100. Split turn costs 65, either barrel roll 60 and the boost 50,
 /// unless cheatmode is on.
 /// </summary>
 public float trickbar = 0;
 /// <summary>
 /// Added to trickbar each physics step. With 0.12 the bar fills from empty in about 834 steps.
 /// </summary>
 public float trickrefresh = 0.12f;
 /// <summary>
 /// Cooldown in physics steps after a ShootMachineGun burst or a ShootMissile bullet.
 /// </summary>
 public int shootspeedtype1 = 5;
 /// <summary>
 /// Cooldown in physics steps after either shotgun volley.
 /// </summary>
 public int shootspeedtype2 = 50;
 /// <summary>
 /// Missile cooldown used by ShootMissile.
 /// </summary>
 public int shootspeedtype3 = 7;
 /// <summary>
 /// Shared weapon cooldown. Every gun fires only while it is 0, and FixedUpdate lowers it by one
 /// per step.
 /// </summary>
 public int shootcounter = 0;
 public int shootcounter2 = 0;
 /// <summary>
 /// Toggles between 0 and 1 so the machine gun and ShootMissile alternate the side they fire from.
 /// </summary>
 public int sideswitcher = 0;
 /// <summary>
 /// When true, tricks consume no trickbar. The cost checks still apply.
 /// </summary>
 public bool cheatmode = true;
 public float  health = 100;
 public float  armor = 0;
 public float  healthmax = 100;
 public int  shoottype = 1;
 /// <summary>
 /// Camera lift term that grows while enemies or a checkpoint are tracked. UseCamera multiplies it
 /// by 0.95 every step.
 /// </summary>
 public float upammount = 0f;
 /// <summary>
 /// Camera offset from the previous UseCamera call. It is the start point of the blend and the
 /// value that decays when no enemy is near.
 /// </summary>
 public Vector3 olddirectionvector = new Vector3(0f, 0f, 0f);
 public Vector3 olddistancevector = new Vector3(0f, 0f, 0f);
 /// <summary>
 /// Enemy count from the previous UseCamera call. A change starts a new camera blend.
 /// </summary>
 public int oldenemycounter = 0;
 /// <summary>
 /// True while UseCamera is replaying the nine precomputed blend offsets. changesequencecounter
 /// selects which offset comes next.
 /// </summary>
 public bool changesequence = false;
 public bool raceactive = false;
 public int changesequencecounter = 0;
 /// <summary>
 /// Nine points between the old and the new camera offset, at 10% to 90% of the way, filled when
 /// the nearby enemy count changes.
 /// </summary>
 public Vector3 enemychangesequence1;
 public Vector3 enemychangesequence2;
 public Vector3 enemychangesequence3;
 public Vector3 enemychangesequence4;
 public Vector3 enemychangesequence5;
 public Vector3 enemychangesequence6;
 public Vector3 enemychangesequence7;
 public Vector3 enemychangesequence8;
 public Vector3 enemychangesequence9;
 public GameObject grandExplosion;
 /// <summary>
 /// Set by the first StartEnd call. It stops health regeneration and keeps the explosions from
 /// spawning again.
 /// </summary>
 public bool dies = false;
 public GameObject DeathObject;
 /// <summary>
 /// Pieces animated by StartEnd. Each one is rotated, moved and faded on every call.
 /// </summary>
 public GameObject graphic1;
 public GameObject graphic2;
 public GameObject graphic3;
 public GameObject graphic4;
 public GameObject graphic5;
 public GameObject graphic6;
 public GameObject graphic7;
 public GameObject graphic8;
 public GameObject graphic9;
 public GameObject graphic10;
 public GameObject graphic11;
 public GameObject graphic12;
 public GameObject graphic13;
 public GameObject graphic14;
 public GameObject graphic15;
 /// <summary>
 /// Physics steps to wait before the start climb and before movement input is accepted.
 /// </summary>
 public int startsequencedelay = 500;
 public int startsequencecounter = 0;
 public bool started = false;
 /// <summary>
 /// First-press windows for the trick buttons. A press sets the counter to 20 and FixedUpdate
 /// counts it down.
 /// </summary>
 public int ybuttoncounter = 0;
 public int xbuttoncounter = 0;
 public int bbuttoncounter = 0;
 public int abuttoncounter = 0;
 /// <summary>
 /// Second-press windows. A third press while both counters of a button are above 0 triggers that
 /// button's trick.
 /// </summary>
 public int ybuttoncounter2 = 0;
 public int xbuttoncounter2 = 0;
 public int bbuttoncounter2 = 0;
 public int abuttoncounter2 = 0;
 public bool barrelrollleft = false;
 public int barrelrollleftsteps = 0;
 public bool barrelrollright = false;
 public int barrelrollrightsteps = 0;
 public bool splitturn = false;
 public bool splitturntypeone = false;
 public bool splitturntypetwo = false;
 public int splitturnstepsone = 0;
 public int splitturnstepstwo = 0;
 public bool dive = false;
 public int divesteps = 0;
 public float diveammount = 4;
 /// <summary>
 /// Set while Dive or Blow runs. It suspends the barrel rolls and the split turn, and their step
 /// counters stay where they are until it clears.
 /// </summary>
 public bool divespeciallock = false;
 public bool blow = false;
 /// <summary>
 /// When false, UseCamera stops following. Only the demo key clears it.
 /// </summary>
 public bool camerarunning = true;
 public bool pausiert = false;
 public GameObject Bullet;
 public GameObject ShotgunBullet;
 public GameObject Missile;
 public GameObject Missiles;
 public Transform playerOne;
 public Transform playerBox;
 public GameObject playerCam;
 public GameObject startMenu;
 public GameObject Racingcheckpoint;
 public int timeframecounter = 0;
 /// <summary>
 /// Enables the demo camera key in UseCamera.
 /// </summary>
 public bool demomode = false;

 /// <summary>
 /// Looks up the camera by object name. FixedUpdate repeats the lookup while the reference is still
 /// null.
 /// </summary>
 public void Start()
	{
	playerCam = GameObject.Find("MainCamera");
	}
		

public void FixedUpdate () 
	{
		if( playerCam == null)
		{
		playerCam = GameObject.Find("MainCamera");
		}
		
		// Counts up to startsequencedelay and then one step more, so the counter stops at 501 and
		// stays there.
		if(!started&&startsequencecounter<=startsequencedelay)
		{
		startsequencecounter+=1;	
		}
		
		// The climb lifts playerBox by 0.5 per step while it is below y 10. The end check reads
		// this object's own height and then snaps playerBox to exactly 10.
		if(!started&&startsequencecounter>=startsequencedelay)
		{
			if(playerBox.transform.position.y<10)
			{
			playerBox.transform.Translate(0,0.5f,0);
			}
			
			if(transform.position.y>=10)
			{
			Vector3 startposition = playerBox.transform.position;
			startposition.y=10;
			playerBox.transform.position = startposition;
			started=true;
			}
		}


		
		UseCamera();

		

		// Every per-step mechanic below is gated here: nothing happens without a playerBox, while
		// paused, or before the start delay has run out.
		if(playerBox&&!pausiert&&startsequencecounter>=startsequencedelay)
		{
		
		middlespeed=(maxspeed-minspeed)/2+minspeed;
		
		if(myspeed != 0)
		{
		playerBox.transform.Translate(myspeed,0,0);
		}
		
		// The speed eases toward middlespeed from both sides. At 0.7 it shrinks by 1.2% to 0.6916
		// and then keeps falling. Below about 0.439 it grows by 2.5%, so with the defaults it
		// settles near 0.45.
		if(myspeed*0.988f > middlespeed)
		{
		myspeed = myspeed*0.988f;
		}
		
		if(myspeed*1.025f < middlespeed)
		{
		myspeed = myspeed*1.025f;
		}
		
		
		// Limits the yaw turn per step. Inside ±14 the box turns by myrotation. Beyond that it
		// turns by 7 and myrotation is clamped back to ±14.
		if(myrotation<14 && myrotation>-14 )
		{
		playerBox.transform.Rotate(0,myrotation,0);
		}
		
		if(myrotation>14)
		{
		playerBox.transform.Rotate(0,7,0);
		myrotation=14;
		}
		
		if(myrotation<-14)
		{
		playerBox.transform.Rotate(0,-7,0);
		myrotation=-14;
		}
		
		// Damping: steering fades by 8% and the visual bank by 3% each step unless input adds
		// more.
		myrotation*=0.92f;
		axisrotation*=0.97f;		
		

		// Keeps the bar at 100 or below instead of overshooting it.
		if(trickbar+trickrefresh < 100)
		{
		trickbar+=trickrefresh;
		}
		else
		{
		trickbar=100;
		}
				
		// Regenerates 0.005 health per step up to healthmax, but not once StartEnd has begun.
		// Health is then floored at 0, and Update ends the game at 0.
		if(health+0.005f < healthmax&&!dies)
		{
		health+=0.005f;
		}

		if(!(health > 0))
		{
        health = 0;
		}
		
		if(shootcounter > 0)
		{
		shootcounter-=1;
		}
		
		if(shootcounter2 > 0)
		{
		shootcounter2-=1;
		}
		
		// With no roll or split turn running, playerOne is banked by -axisrotation and its z tilt
		// is cleared. Trick methods take over its rotation while they run.
		if(!barrelrollleft&&!barrelrollright&&!splitturn)
		{
		Vector3 playerangles = playerOne.transform.localEulerAngles;
		playerangles.x = axisrotation*-1;
		playerOne.transform.localEulerAngles = playerangles;
		playerangles = playerOne.transform.localEulerAngles;
		playerangles.z = 0;
		playerOne.transform.localEulerAngles = playerangles;
		}	
		
		// Each active trick advances one step per call. Rolls and the split turn wait while a Dive
		// or Blow holds divespeciallock.
		if(barrelrollleft==true&&!divespeciallock)
		{
		BarrelRollLeft();
		}
		
		if(barrelrollright==true&&!divespeciallock)
		{
		BarrelRollRight();
		}
		
		if(splitturn==true&&!divespeciallock)
		{
		Splitturn();
		}
		
		if(dive==true)
		{
		Dive();
		}
		
		if(blow==true)
		{
		Blow();
		}

		// Counts the trick press windows down by one per physics step, so they are measured in
		// FixedUpdate steps, not rendered frames.
		if(ybuttoncounter>0)
		{
		ybuttoncounter-=1;
		}
		if(xbuttoncounter>0)
		{
		xbuttoncounter-=1;
		}
		if(bbuttoncounter>0)
		{
		bbuttoncounter-=1;
		}
		if(abuttoncounter>0)
		{
		abuttoncounter-=1;
		}
		
		
		if(ybuttoncounter2>0)
		{
		ybuttoncounter2-=1;
		}
		if(xbuttoncounter2>0)
		{
		xbuttoncounter2-=1;
		}
		if(bbuttoncounter2>0)
		{
		bbuttoncounter2-=1;
		}
		if(abuttoncounter2>0)
		{
		abuttoncounter2-=1;
		}
	
        	
		if(Input.GetAxis("Horizontal")!=0)
		{
		
			// Dead zone of 0.4 on the stick, rescaled to 0..1 over the rest. Full right (1.0)
			// gives (1-0.4)/0.6/2 = 0.5 extra myrotation and 1.15 extra bank.
			if(Input.GetAxis("Horizontal")>0.4f)
			{	
			myrotation+= (Input.GetAxis("Horizontal") - 0.4f) / (0.6f)/turncapability;
			axisrotation+=Input.GetAxis("Horizontal")*1.15f;	
			}
			
			if(Input.GetAxis("Horizontal")<-0.4f)
			{	
			myrotation+= (Input.GetAxis("Horizontal") + 0.4f) / (0.6f)/turncapability;
			axisrotation+=Input.GetAxis("Horizontal")*1.15f;
			}		
		
		}
		
		
		// Holding this button brakes by 1.5 times acceleration. It only brakes while one plain
		// acceleration step would keep the speed above minspeed.
		if(Input.GetKey(KeyCode.Joystick1Button16))
		{
			if(myspeed-acceleration>minspeed)
			{
			myspeed-=acceleration*1.5f;
			}
		}

		// These two buttons strafe playerBox 0.2 sideways along its local z axis while held.
		if(Input.GetKey(KeyCode.Joystick1Button17))
		{
		playerBox.transform.Translate(new Vector3(0,0,-0.2f),Space.Self);
		}
		
		if(Input.GetKey(KeyCode.Joystick1Button18))
		{
		playerBox.transform.Translate(new Vector3(0,0,0.2f),Space.Self);
		}

		if(Input.GetKey(KeyCode.Joystick1Button19))
		{
			if(myspeed+acceleration<maxspeed&&myspeed+acceleration>minspeed)
			{
			myspeed+=acceleration;
			}
		}
				
        	// The trigger needs more than 0.4, or the right mouse button is held. Each gun then
        	// checks its own cooldown.
        	if(Input.GetAxis("Fire")!=0||Input.GetKey(KeyCode.Mouse1))
		{
        		if(Input.GetAxis("Fire") > 0.4f||Input.GetKey(KeyCode.Mouse1))
	        	{
        			if(shoottype == 1)
        			{
			        ShootMachineGunSingle();
        			}

        			if(shoottype == 2)
        			{
			        ShootShotGunSmall();
			        }

        			if(shoottype == 3)
        			{
			        ShootMachineGun();
			        }

        			if(shoottype == 4)
        			{
			        ShootShotGun();
			        }

        			// Weapon type 5 fires the missile pack when its own cooldown allows, plus the
        			// machine gun on the shared cooldown.
        			if(shoottype == 5&&shootcounter2==0)
        			{
			        ShootMissiles();
			        }

        			if(shoottype == 5)
        			{
			        ShootMachineGun();
			        }
			    }
	        	}
		
		
	//WASD		
		if(Input.GetKey (KeyCode.W))
		{
			if(myspeed+acceleration<maxspeed&&myspeed+acceleration>minspeed)
			{
			myspeed+=acceleration;
			}
		}
		
		if(Input.GetKey (KeyCode.A))
		{
			myrotation-=0.3f;
			axisrotation-=1.2f;
		}
		
		if(Input.GetKey (KeyCode.D))
		{
			myrotation+=0.3f;
			axisrotation+=1.2f;
		}
		
		if(Input.GetKey (KeyCode.S))
		{
			if(myspeed-acceleration>minspeed)
			{
			myspeed-=acceleration;
			}
		}
		
		}
		
		}
		
		
/// <summary>
/// Tricks use three presses of the same button, each within 20 physics steps of the one before. The
/// first press opens the window and the second opens the second window. The third triggers the
/// trick if trickbar is high enough, and both windows are then reopened at 20.
/// </summary>
public void Update()
{


		if(Input.GetKeyDown(KeyCode.Joystick1Button16) ||Input.GetKeyDown("s") ) 
			{
			if(abuttoncounter>0)
			{
			// Split turn. splitturntypeone is set only when no split turn is running, so a new
			// trigger during a turn does not restart its first phase.
			if(abuttoncounter>0&&abuttoncounter2>0&&trickbar>65)
			{
				if(!splitturn)
				{
				splitturntypeone=true;
				if(!cheatmode)
				{
				trickbar=trickbar-65;
				}
				}
			splitturn = true;
			abuttoncounter= 0;
			abuttoncounter2=0;
			}
			// Placed after the trigger check, so it is reset to 20 even right after a trick fired.
			abuttoncounter2=20;
			}
			abuttoncounter=20;
			}

		// Right barrel roll, cost 60.
		if(Input.GetKeyDown(KeyCode.Joystick1Button17) ||Input.GetKeyDown("d")) 
		{
		if(bbuttoncounter>0)
		{
		if(bbuttoncounter>0&&bbuttoncounter2>0&&trickbar>60)
		{
			barrelrollright = true;
		bbuttoncounter=0;
		bbuttoncounter2=0;
		if(!cheatmode)
		{
		trickbar=trickbar-60;
		}
		}
		bbuttoncounter2=20;
		}
		bbuttoncounter=20;
		}
		
		// Left barrel roll, cost 60.
		if(Input.GetKeyDown(KeyCode.Joystick1Button18) ||Input.GetKeyDown("q")) 
		{
		if(xbuttoncounter>0)
		{
		if(xbuttoncounter>0&&xbuttoncounter2>0&&trickbar>60)
		{
			barrelrollleft = true;
		xbuttoncounter=0;
		
		if(!cheatmode)
		{
		trickbar=trickbar-60;
		}		
		}
		xbuttoncounter2=20;
		}
		xbuttoncounter=20;
		}
		
		// Boost: adds 2.5 to myspeed at once. The easing in FixedUpdate then slows it back toward
		// middlespeed.
		if(Input.GetKeyDown(KeyCode.Joystick1Button19) ||Input.GetKeyDown("w")) 
		{
		if(ybuttoncounter>0)
		{
		if(ybuttoncounter>0&&ybuttoncounter2>0&&trickbar>50)
		{
		myspeed+=2.5f;
		ybuttoncounter= 0;
		if(!cheatmode)
		{
		trickbar=trickbar-50;
		}
		}
		ybuttoncounter2=20;
		}
		ybuttoncounter=20;
		}
		
		//Level
		if (Input.GetKeyDown (KeyCode.Alpha1))
		{
		// Number keys load scenes by build index: 1 through 9 load indices 0 through 8, and 0
		// loads index 9.
		Application.LoadLevel(0);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha2))
		{
		Application.LoadLevel(1);
		}
			
		if (Input.GetKeyDown (KeyCode.Alpha3))
		{
		Application.LoadLevel(2);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha4))
		{
		Application.LoadLevel(3);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha5))
		{
		Application.LoadLevel(4);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha6))
		{
		Application.LoadLevel(5);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha7))
		{
		Application.LoadLevel(6);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha8))
		{
		Application.LoadLevel(7);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha9))
		{
		Application.LoadLevel(8);
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha0))
		{
		Application.LoadLevel(9);
		} 
		
		
		//GUI
		if (Input.GetKeyDown (KeyCode.Joystick1Button9)||Input.GetKeyDown (KeyCode.Escape))
		{
		// Flips the "running" property of the start menu component. Boo's runtime reflection reads
		// and writes it by name, so the property name must match exactly.
		RuntimeServices.SetProperty(startMenu.GetComponent("GUIMenuStartmenu"), "running",  !RuntimeServices.ToBool(RuntimeServices.GetProperty(startMenu.GetComponent("GUIMenuStartmenu"), "running")));
		}
		
		if (Input.GetKeyDown ("y"))
		{
		// The y, x and c keys all set the shop menu's "running" property to true on the object
		// named HUDShop.
		RuntimeServices.SetProperty((RuntimeServices.Coerce(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), typeof(object))), "running", true);
		}
		
		if (Input.GetKeyDown ("x"))
		{
		RuntimeServices.SetProperty((RuntimeServices.Coerce(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), typeof(object))), "running", true);
		}
		
		if (Input.GetKeyDown ("c"))
		{
		RuntimeServices.SetProperty((RuntimeServices.Coerce(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), typeof(object))), "running", true);
		}
		
		// StartEnd runs on every frame while health is 0 or less, and that repetition drives its
		// debris animation.
		if(health<=0)
		{
		StartEnd();
		}

}

/// <summary>
/// Runs 24 physics steps: 24 × 15° turns playerOne through 360°. Speed is held at minspeed and the
/// box slides 0.8 per step along local z.
/// </summary>
public void BarrelRollLeft()
{

myspeed=minspeed;
playerBox.transform.Translate(new Vector3(0,0,0.8f),Space.Self);
playerOne.transform.Rotate(15,0,0);
barrelrollleftsteps+=1;

		// Hop up and back down. Steps 1 to 11 rise by 11 down to 1 (66 in total) and step 12 stays
		// level. Steps 13 to 23 fall by 1 to 11 (66), so the roll ends at the starting height.
		if(barrelrollleftsteps<12)
		{
		playerBox.transform.Translate(0,12-barrelrollleftsteps,0,Space.World);
		}
		
		if(barrelrollleftsteps>12&&barrelrollleftsteps<24)
		{
		playerBox.transform.Translate(0,(barrelrollleftsteps-12)*-1,0,Space.World);
		}
		
		

// Ends the roll and rewinds its counter so it can be triggered again.
if(barrelrollleftsteps==24)
{
barrelrollleft=false;
barrelrollleftsteps=0;
myspeed=minspeed;
}

}

/// <summary>
/// Mirror of BarrelRollLeft: it slides toward negative z and rolls playerOne the other way, with
/// the same 24-step rise and fall.
/// </summary>
public void BarrelRollRight()
{
myspeed=minspeed;
playerBox.transform.Translate(new Vector3(0,0,-0.8f),Space.Self);
playerOne.transform.Rotate(-15,0,0);
barrelrollrightsteps+=1;

		if(barrelrollrightsteps<12)
		{
		playerBox.transform.Translate(0,12-barrelrollrightsteps,0,Space.World);
		}
		
		if(barrelrollrightsteps>12&&barrelrollrightsteps<24)
		{
		playerBox.transform.Translate(0,(barrelrollrightsteps-12)*-1,0,Space.World);
		}
		
		

if(barrelrollrightsteps==24)
{
barrelrollright=false;
barrelrollrightsteps=0;
myspeed=minspeed;
}

}

/// <summary>
/// Two phases of 18 steps each. Phase one rolls the box 10° per step about z (180°) while climbing
/// 9 - n/2 per step, 76.5 in total. Phase two pitches it -10° per step (180°) and sinks back. Speed
/// is held at twice minspeed throughout.
/// </summary>
public void Splitturn()
{
if(splitturntypeone==true)
{
myspeed=minspeed*2;
playerBox.transform.Rotate(0,0,10);
splitturnstepsone+=1;
playerBox.transform.Translate(0,9-(splitturnstepsone/2f),0,Space.World);


// Handing over to phase two here means phase two's first step runs in this same call.
if(splitturnstepsone==18)
{
Vector3 boxangles = playerBox.transform.localEulerAngles;
boxangles.x=0;
playerBox.transform.localEulerAngles = boxangles;
splitturntypetwo=true;
splitturntypeone=false;
splitturnstepsone=0;
}
}
// Phase two pulls the height 1/18 of the way toward 10 and also drops n/2 on step n.
if(splitturntypetwo==true)
{
myspeed=minspeed*2;
playerBox.transform.Rotate(-10,0,0);
Vector3 boxposition = playerBox.transform.position;
// Computed before the drop below. After 18 steps the angles are cleared and the height is forced
// to exactly 10, whatever the loop left.
boxposition.y=playerBox.transform.position.y-((playerBox.transform.position.y-10)/18);
playerBox.transform.position = boxposition;
splitturnstepstwo+=1;
playerBox.transform.Translate(0,splitturnstepstwo/2f*-1,0,Space.World);


if(splitturnstepstwo==18)
{
Vector3 boxangles = playerBox.transform.localEulerAngles;
boxangles.x=0;
playerBox.transform.localEulerAngles = boxangles;
boxangles = playerBox.transform.localEulerAngles;
boxangles.z=0;
playerBox.transform.localEulerAngles = boxangles;
boxposition = playerBox.transform.position;
boxposition.y=10;
playerBox.transform.position = boxposition;
splitturn=false;
splitturntypetwo=false;
splitturnstepstwo=0;
}
}
}

/// <summary>
/// Moves the box by 2 - diveammount along its local y and shrinks diveammount by 15% per step. From
/// 4 the moves are -2, then -1.4, -0.89 and so on, turning upward once diveammount falls below 2.
/// The dive ends when y passes 9.7: y snaps to 10, the lock clears and diveammount is reset to 20
/// for the next dive.
/// </summary>
public void Dive()
{
divespeciallock=true;
playerBox.transform.Translate(new Vector3(0,2-diveammount,0),Space.Self);
diveammount=diveammount*0.85f;
if(playerBox.transform.position.y>9.7f)
{
Vector3 boxposition = playerBox.transform.position;
boxposition.y=10;
playerBox.transform.position = boxposition;
divespeciallock=false;
dive=false;
diveammount=20;
}
}

/// <summary>
/// Opposite of Dive, moving by diveammount - 2 and shrinking it 8% per step. It ends only when y is
/// strictly between 8 and 12, then snaps y to 10 and resets the shared diveammount to 30.
/// </summary>
public void Blow()
{
divespeciallock=true;
playerBox.transform.Translate(new Vector3(0,-2+diveammount,0),Space.Self);
diveammount=diveammount*0.92f;


if(playerBox.transform.position.y<12 && playerBox.transform.position.y>8)
{
Vector3 boxposition = playerBox.transform.position;
boxposition.y=10;
playerBox.transform.position = boxposition;
divespeciallock=false;
blow=false;
diveammount=30;
}
}

/// <summary>
/// Called every physics step from FixedUpdate, before the movement code. It works out a camera
/// offset from the enemies within about 89.4 units (squared distance 8000) or from the race
/// checkpoint, then moves the camera part of the way toward its target.
/// </summary>
public void UseCamera()
{

				if(camerarunning==true)
				{
				
				GameObject[] gos;
				gos = GameObject.FindGameObjectsWithTag("enemy");
				int maxsqrdistance =8000;
				Vector3 directionvector = new Vector3(0, 0, 0);
				Vector3 distancevector = new Vector3(0, 0, 0); 
				Vector3 targetvectorsum = new Vector3(0, 0, 0);
				int enemycounter = 0;

				
				foreach (GameObject go in gos)
				{
				Vector3 diff = go.transform.position - transform.position;
				float curDistance = diff.sqrMagnitude;

					if (curDistance < maxsqrdistance)
					{
						directionvector+= diff;
						targetvectorsum+= go.transform.position;
						enemycounter+=1;
					}
				}
				
				 // The offset points from this object to the average position of the nearby
				 // enemies. Adding 0.02 per step against the 0.95 decay below makes upammount
				 // settle at 0.019/0.05 = 0.38. In a race, 0.04 per step settles at 0.76.
				 if(enemycounter!=0 && raceactive == false)
				 {
				 distancevector = new Vector3(targetvectorsum.x/enemycounter, targetvectorsum.y/enemycounter, targetvectorsum.z/enemycounter) - transform.position;
				 upammount+=0.02f; 
				 }
				
				if(raceactive == true)
				 {
				 distancevector = Vector3.Normalize(Racingcheckpoint.transform.position - transform.position) ;
				 upammount+=0.04f; 
				 }
		
		
				// When the nearby enemy count changes, the jump to a new centroid is spread over
				// the next nine calls. Old and new offsets are mixed 90/10, 80/20 and so on up to
				// 10/90.
				if(enemycounter!=0&&enemycounter!=oldenemycounter&&!changesequence)
				 {
				 enemychangesequence1 =(distancevector*0.1f  +olddistancevector*0.9f);
				 enemychangesequence2 =(distancevector*0.2f  +olddistancevector*0.8f);
				 enemychangesequence3 =(distancevector*0.3f  +olddistancevector*0.7f);
				 enemychangesequence4 =(distancevector*0.4f  +olddistancevector*0.6f);
				 enemychangesequence5 =(distancevector*0.5f  +olddistancevector*0.5f);
				 enemychangesequence6 =(distancevector*0.6f  +olddistancevector*0.4f);
				 enemychangesequence7 =(distancevector*0.7f  +olddistancevector*0.3f);
				 enemychangesequence8 =(distancevector*0.8f  +olddistancevector*0.2f);
				 enemychangesequence9 =(distancevector*0.9f  +olddistancevector*0.1f);
				 
				 changesequence = true;
				 changesequencecounter = 0;
				 }
				 
				
				// While the blend plays, the stored point replaces the live offset. After the
				// ninth point the flag clears and live offsets resume.
				if(changesequence == true)
				{
				if(changesequencecounter ==0)
				{
				distancevector = enemychangesequence1;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==1)
				{
				distancevector = enemychangesequence2;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==2)
				{
				distancevector = enemychangesequence3;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==3)
				{
				distancevector = enemychangesequence4;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==4)
				{
				distancevector = enemychangesequence5;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==5)
				{
				distancevector = enemychangesequence6;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==6)
				{
				distancevector = enemychangesequence7;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==7)
				{
				distancevector = enemychangesequence8;
				changesequencecounter +=1;
				}
				else if(changesequencecounter ==8)
				{
				distancevector = enemychangesequence9;
				changesequencecounter =0;
				changesequence = false;
				}
				}
				 
				 // With no enemy near outside a race, the previous offset shrinks by 1% per step.
				 // This overrides any blend point chosen above.
				 if(enemycounter==0 && raceactive == false)
				 {
				 distancevector.x = olddistancevector.x*0.99f;
				 distancevector.y = olddistancevector.y*0.99f;
				 distancevector.z = olddistancevector.z*0.99f;
				 }
				 
				 // Target: a point myspeed*30 - upammount*20 ahead along playerOne's local x, at a
				 // height of 200 + (100/0.7)*myspeed + 140*upammount, plus the enemy offset scaled
				 // by upammount. At speed 0.45 the base height is about 264. Each call closes 5%
				 // of the gap scaled by deltaTime*60, which is 6% at a 0.02 s step.
				 if(raceactive == false)		
				 	playerCam.transform.position += (playerOne.transform.TransformPoint(new Vector3(myspeed*30-upammount*20,0,0)) - playerOne.transform.position
																					 + new Vector3(playerOne.position.x,200+100/0.7f*myspeed +upammount*140,playerOne.position.z) - playerCam.transform.position + distancevector*upammount )*0.05f * (Time.deltaTime * 60)  ;
																				 
				if(raceactive == true)		
				 	playerCam.transform.position += 	(playerOne.transform.TransformPoint(new Vector3(myspeed*30-upammount*10,0,0)) - playerOne.transform.position
																					 + new Vector3(playerOne.position.x,200+100/0.7f*myspeed +upammount*140,playerOne.position.z) - playerCam.transform.position + distancevector * 15)*0.05f * (Time.deltaTime * 60)  ;
																					 
				// Decay of the lift term. Without it upammount would grow by 0.02 or 0.04 every
				// step without limit.
				upammount*=0.95f;	
			
			olddistancevector = distancevector;
			oldenemycounter = enemycounter;
			
			}
			
			// Demo mode: holding p stops the follow and lifts the camera by 4 and shifts it by 1
			// in x on each step.
			if(demomode)
			{
			timeframecounter+=1;
			if(Input.GetKey("p"))
			{
			camerarunning = false;
			Vector3 camposition = playerCam.transform.position;
			camposition.y+=4f;
			playerCam.transform.position = camposition;
			camposition = playerCam.transform.position;
			camposition.x+=1f;
			playerCam.transform.position = camposition;
			}
			}
			
}

/// <summary>
/// Two bullets 10 units along this object's right axis and 2 below it, one on each side along
/// forward, then a fixed 15-step cooldown.
/// </summary>
public void ShootMachineGunSingle()
{
if(shootcounter==0)
{	
		Instantiate(Bullet, transform.position + transform.right*10 +transform.up*-2 +transform.forward*1, transform.rotation);
		Instantiate(Bullet, transform.position + transform.right*10 +transform.up*-2 -transform.forward*1, transform.rotation);
		shootcounter = 15;
}

}

/// <summary>
/// Fires two bullets on one side, 2 and 2.5 units along forward, and the next burst on the opposite
/// side. The cooldown is shootspeedtype1.
/// </summary>
public void ShootMachineGun()
{
if(shootcounter==0)
{	
		if(sideswitcher==0)
		{
		Instantiate(Bullet, transform.position + transform.forward*2 +transform.up*-2 , transform.rotation);
		Instantiate(Bullet, transform.position + transform.forward*2.5f +transform.up*-2 , transform.rotation);
		sideswitcher = 1;
		}
		else
		{
		Instantiate(Bullet, transform.position - transform.forward*2 +transform.up*-2 , transform.rotation);
		Instantiate(Bullet, transform.position - transform.forward*2.5f +transform.up*-2 , transform.rotation);
		sideswitcher = 0;
		}
		
		
		shootcounter = shootspeedtype1;
}

}

/// <summary>
/// Per side: four pellets turned -9, -3, 3 and 9 degrees in yaw, then three at -5, 0 and 5 slightly
/// closer in. That is 14 pellets in total.
/// </summary>
public void ShootShotGunSmall()
{
if(shootcounter==0)
{	
		for (int v = 0; v < 4; v++)
		{
		Instantiate(ShotgunBullet, transform.position + transform.forward*2 + transform.right*7 +transform.up*-1 , Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (6*v)-9,  transform.eulerAngles.z));
		Instantiate(ShotgunBullet, transform.position + transform.forward*-2 + transform.right*7 +transform.up*-1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (6*v)-9,  transform.eulerAngles.z));
		}
		
		for (int v = 0; v < 3; v++)
		{
		Instantiate(ShotgunBullet, transform.position + transform.forward*2  +transform.right*5 +transform.up*-1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (5*v)-5,  transform.eulerAngles.z));
	 	Instantiate(ShotgunBullet, transform.position + transform.forward*-2 +transform.right*5 +transform.up*1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (5*v)-5,  transform.eulerAngles.z));
		}
		
		shootcounter = shootspeedtype2;
		
		}

}

/// <summary>
/// Wider spread: seven pellets per side from -18 to 18 degrees in steps of 6, then five from -10 to
/// 10 in steps of 5. That is 24 pellets.
/// </summary>
public void ShootShotGun()
{
if(shootcounter==0)
{	
		for (int v = 0; v < 7; v++)
		{
		Instantiate(ShotgunBullet, transform.position + transform.forward*2 + transform.right*7 +transform.up*-1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (6*v)-18,  transform.eulerAngles.z));
		Instantiate(ShotgunBullet, transform.position + transform.forward*-2 + transform.right*7 +transform.up*-1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (6*v)-18,  transform.eulerAngles.z));
		}
		
		for (int v = 0; v < 5; v++)
		{
		Instantiate(ShotgunBullet, transform.position + transform.forward*2  +transform.right*5 +transform.up*-1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (5*v)-10,  transform.eulerAngles.z));
		Instantiate(ShotgunBullet, transform.position + transform.forward*-2 +transform.right*5 +transform.up*1, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + (5*v)-10,  transform.eulerAngles.z));
		}
		
	shootcounter = shootspeedtype2;
		
}

}

/// <summary>
/// Fires a bullet on the shared cooldown and, on the separate missile cooldown, a missile. The
/// missile's side follows sideswitcher after any flip in the same call.
/// </summary>
public void ShootMissile()
{
if(shootcounter==0)
{
		if(sideswitcher==0)
		{
		Instantiate(Bullet, transform.position + transform.forward*2 +transform.up*-2 , transform.rotation);
		sideswitcher = 1;
		}
		else
		{
		Instantiate(Bullet, transform.position - transform.forward*2 +transform.up*-2 , transform.rotation);
		sideswitcher = 0;
		}

		
	shootcounter = shootspeedtype1;
		
}

// Independent of the bullet branch, so a missile can launch while the bullet cooldown still runs.
if(shootcounter2==0)
{
	if(sideswitcher==0)
	{
			Instantiate(Missile, transform.position + transform.forward*2 +transform.up*-1 , transform.rotation);
	}
	else
	{
			Instantiate(Missile, transform.position - transform.forward*2 +transform.up*-1 , transform.rotation);

	}
	shootcounter2 = shootspeedtype3;
}

}
		
		
/// <summary>
/// Spawns the missile pack prefab and blocks it for 120 steps. It has no cooldown check of its own;
/// its caller checks shootcounter2.
/// </summary>
public void ShootMissiles()
{
			Instantiate(Missiles, transform.position , transform.rotation);
			shootcounter2 = 120;
}

/// <summary>
/// Death sequence, called each frame while health is 0 or less.
/// </summary>
public void StartEnd()
{ 

	// First call only: spawns three explosions and nearly stops the craft by pinning its speed
	// limits.
	if(!dies)
	{
	Instantiate(grandExplosion,transform.position + transform.forward*4, Quaternion.identity);
	Instantiate(grandExplosion,transform.position - transform.forward*2 + transform.right*2, Quaternion.identity);
	Instantiate(grandExplosion,transform.position - transform.forward*2 - transform.right*2, Quaternion.identity);
		
	myspeed=0.01f;
	maxspeed=0.01f;
	minspeed=0.00f;
	dies = true;
	}
	
		
	// Runs on every call: each piece rotates, drifts mostly along its local y and loses 0.02
	// alpha. A piece starting at alpha 1 reaches 0 after 50 frames.
	graphic1.transform.Rotate(12,15,2);
	graphic1.transform.Translate(new Vector3(0.12f,0.82f,0.02f));
	float alpha1 = graphic1.GetComponent<Renderer>().material.color.a-0.02f;
	Color color1= graphic1.GetComponent<Renderer>().material.color;
	color1.a= alpha1;
	graphic1.GetComponent<Renderer>().material.color= color1;

	graphic2.transform.Rotate(-18,11,-5);
	graphic2.transform.Translate(new Vector3(-0.03f,0.82f,-0.09f));
	
	float alpha2 = graphic2.GetComponent<Renderer>().material.color.a-0.02f;
	Color color2= graphic2.GetComponent<Renderer>().material.color;
	color2.a= alpha2;
	graphic2.GetComponent<Renderer>().material.color= color2;

	graphic3.transform.Rotate(-6,-3,9);
	graphic3.transform.Translate(new Vector3(0.10f,0.82f,0.05f));
	
	float alpha3 = graphic3.GetComponent<Renderer>().material.color.a-0.02f;
	Color color3= graphic3.GetComponent<Renderer>().material.color;
	color3.a= alpha3;
	graphic3.GetComponent<Renderer>().material.color= color3;

	graphic4.transform.Rotate(2,11,16);
	graphic4.transform.Translate(new Vector3(-0.08f,0.82f,-0.02f));
	
	float alpha4 = graphic4.GetComponent<Renderer>().material.color.a-0.02f;
	Color color4= graphic4.GetComponent<Renderer>().material.color;
	color4.a= alpha4;
	graphic4.GetComponent<Renderer>().material.color= color4;

	graphic5.transform.Rotate(12,15,2);
	graphic5.transform.Translate(new Vector3(0.07f,0.82f,-0.02f));
	
	float alpha5 = graphic5.GetComponent<Renderer>().material.color.a-0.02f;
	Color color5= graphic5.GetComponent<Renderer>().material.color;
	color5.a= alpha5;
	graphic5.GetComponent<Renderer>().material.color= color5;

	graphic6.transform.Rotate(-18,11,-5);
	graphic6.transform.Translate(new Vector3(-0.03f,0.82f,-0.09f));


	float alpha6 = graphic6.GetComponent<Renderer>().material.color.a-0.02f;
	Color color6= graphic6.GetComponent<Renderer>().material.color;
	color6.a= alpha6;
	graphic6.GetComponent<Renderer>().material.color= color6;


	graphic7.transform.Rotate(-6,-3,9);
	graphic7.transform.Translate(new Vector3(-0.10f,0.82f,-0.05f));


	float alpha7 = graphic7.GetComponent<Renderer>().material.color.a-0.02f;
	Color color7= graphic7.GetComponent<Renderer>().material.color;
	color7.a= alpha7;
	graphic7.GetComponent<Renderer>().material.color= color7;


	graphic8.transform.Rotate(2,11,16);
	graphic8.transform.Translate(new Vector3(-0.08f,0.82f,-0.02f));


	float alpha8 = graphic8.GetComponent<Renderer>().material.color.a-0.02f;
	Color color8= graphic8.GetComponent<Renderer>().material.color;
	color8.a= alpha8;
	graphic8.GetComponent<Renderer>().material.color= color8;


	graphic9.transform.Rotate(-18,11,-5);
	graphic9.transform.Translate(new Vector3(-0.03f,0.82f,-0.09f));


	float alpha9 = graphic9.GetComponent<Renderer>().material.color.a-0.02f;
	Color color9= graphic9.GetComponent<Renderer>().material.color;
	color9.a= alpha9;
	graphic9.GetComponent<Renderer>().material.color= color9;


	graphic10.transform.Rotate(-6,-3,9);
	graphic10.transform.Translate(new Vector3(0.04f,0.82f,-0.05f));


	float alpha10 = graphic10.GetComponent<Renderer>().material.color.a-0.02f;
	Color color10= graphic10.GetComponent<Renderer>().material.color;
	color10.a= alpha10;
	graphic10.GetComponent<Renderer>().material.color= color10;


	graphic11.transform.Rotate(2,11,16);
	graphic11.transform.Translate(new Vector3(-0.06f,0.82f,0.02f));


	float alpha11 = graphic11.GetComponent<Renderer>().material.color.a-0.02f;
	Color color11= graphic11.GetComponent<Renderer>().material.color;
	color11.a= alpha11;
	graphic11.GetComponent<Renderer>().material.color= color11;


	graphic12.transform.Rotate(12,15,2);
	graphic12.transform.Translate(new Vector3(0.01f,0.82f,0.07f));


	float alpha12 = graphic12.GetComponent<Renderer>().material.color.a-0.02f;
	Color color12= graphic12.GetComponent<Renderer>().material.color;
	color12.a= alpha12;
	graphic12.GetComponent<Renderer>().material.color= color12;


	graphic13.transform.Rotate(-18,11,-5);
	graphic13.transform.Translate(new Vector3(-0.05f,0.82f,0.09f));


	float alpha13 = graphic13.GetComponent<Renderer>().material.color.a-0.02f;
	Color color13= graphic13.GetComponent<Renderer>().material.color;
	color13.a= alpha13;
	graphic13.GetComponent<Renderer>().material.color= color13;


	graphic14.transform.Rotate(-6,-3,9);
	graphic14.transform.Translate(new Vector3(-0.12f,0.82f,-0.05f));


	float alpha14 = graphic14.GetComponent<Renderer>().material.color.a-0.02f;
	Color color14= graphic14.GetComponent<Renderer>().material.color;
	color14.a= alpha14;
	graphic14.GetComponent<Renderer>().material.color= color14;


	graphic15.transform.Rotate(2,11,16);
	graphic15.transform.Translate(new Vector3(-0.04f,0.82f,0.12f));


	float alpha15 = graphic15.GetComponent<Renderer>().material.color.a-0.02f;
	Color color15= graphic15.GetComponent<Renderer>().material.color;
	color15.a= alpha15;
	graphic15.GetComponent<Renderer>().material.color= color15;

	// Starts the death animation by setting "running" on the Deathanimation component through
	// Boo's reflection helper, again on every call.
	RuntimeServices.SetProperty((RuntimeServices.Coerce(DeathObject.GetComponent("Deathanimation"), typeof(object))), "running", true);
	
	

}



/// <summary>
/// Shifts the object by a random amount on x and z, each in the range [-heftigkeit/2,
/// heftigkeit/2]. For example, 2 gives up to ±1 on each axis.
/// </summary>
public void Jitter(float heftigkeit)
{
		transform.position = transform.position + new Vector3(UnityEngine.Random.value * heftigkeit - (heftigkeit/2),0, UnityEngine.Random.value * heftigkeit - (heftigkeit/2));
}

public void Main()
{
}
}
