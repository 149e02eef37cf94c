/*
 * Runs a checkpoint race with one trigger gate that jumps along a list of positions each time the
 * plane named "PlaneNew" passes through it. OnTriggerEnter advances racecounter, moves the gate to
 * the next entry of racearray and places two marker pairs on the checkpoints ahead of and behind
 * it. The first pass calls StartRace, which picks one of three fixed routes by racenumber and
 * launches three NPCRaceghost opponents. Passing the last entry hides the markers, resets the
 * counter, stops the ghosts, moves on to the next route and asks a HUD component for a payoff.
 * Update keeps the timer running and the gate turned toward the next marker.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Racescript : MonoBehaviour
{
	/// <summary>
	/// Selects the route the next StartRace uses. It cycles 1, 2, 3, 1 after each finished race.
	/// </summary>
	public int racenumber;

	/// <summary>
	/// Index in racearray of the checkpoint the gate sits at. It is 0 between races and set to 1 by
	/// the first pass.
	/// </summary>
	public int racecounter;

	public bool started;

	public bool finished;

	public float racetime;

	/// <summary>
	/// These values are copied into the three ghosts' myspeed at race start, one per ghost.
	/// </summary>
	public float difficulty1;

	public float difficulty2;

	public float difficulty3;

	public float currentdifficulty;

	public int timecounter;

	public Texture2D meineTexturStart;

	public Texture2D meineTexturFinish;

	public Texture2D meineTexturNormal;

	public GameObject halfactive1;

	public GameObject halfactive2;

	public GameObject deactive1;

	public GameObject deactive2;

	public GameObject guielement;

	public GameObject ghostthird;

	public GameObject ghostsecond;

	public GameObject ghostfirst;

	public Texture2D ghostoneone;

	public Texture2D ghostonetwo;

	public Texture2D ghostonethree;

	public Texture2D ghosttwoone;

	public Texture2D ghosttwotwo;

	public Texture2D ghosttwothree;

	public Texture2D ghostthreeone;

	public Texture2D ghostthreetwo;

	public Texture2D ghostthreethree;

	public bool firstfinished;

	public bool secondfinished;

	public bool thirdfinished;

	/// <summary>
	/// The route in use. It stays empty until StartRace assigns one of the three routes, which is
	/// why OnTriggerEnter calls StartRace before any of its length checks.
	/// </summary>
	public Array racearray;

	public Array testarray;

	public int raceonebet;

	public int racetwobet;

	public int racethreebet;

	public Array racearray1;

	public Array racearray2;

	public Array racearray3;

	public Racescript()
	{
		racenumber = 1;
		racecounter = 0;
		started = false;
		finished = false;
		racetime = 0f;
		difficulty1 = 0.5f;
		difficulty2 = 0.6f;
		difficulty3 = 0.8f;
		currentdifficulty = 0.5f;
		timecounter = 0;
		firstfinished = false;
		secondfinished = false;
		thirdfinished = false;
		racearray = new Array();
		testarray = new Array();
		raceonebet = 3500;
		racetwobet = 5800;
		racethreebet = 6200;
		// Checkpoints of route 1, all at height 8. OnTriggerEnter reads indices from 1 upward, so
		// the gate first jumps to entry 1.
		racearray1 = new Array(new object[]
		{
			new Vector3(53.8f, 8f, -68f),
			new Vector3(40.9f, 8f, -85.2f),
			new Vector3(8.7f, 8f, -100f),
			new Vector3(-19.4f, 8f, -87.8f),
			new Vector3(-69.5f, 8f, -72f),
			new Vector3(-112.4f, 8f, -81.7f),
			new Vector3(-132.8f, 8f, -107.8f),
			new Vector3(-123.3f, 8f, -138.4f),
			new Vector3(-81.6f, 8f, -164.2f),
			new Vector3(-31.2f, 8f, -184f),
			new Vector3(33.6f, 8f, -184f),
			new Vector3(83f, 8f, -156.5f),
			new Vector3(83f, 8f, -114.5f),
			new Vector3(62.6f, 8f, -85.1f),
			new Vector3(24.1f, 8f, -52.9f),
			new Vector3(-19.7f, 8f, -22.5f),
			new Vector3(-68.3f, 8f, 20.1f),
			new Vector3(-90.2f, 8f, 67f),
			new Vector3(-74.6f, 8f, 143.4f),
			new Vector3(-18.1f, 8f, 199.4f),
			new Vector3(69.1f, 8f, 199.4f),
			new Vector3(113.8f, 8f, 163.6f),
			new Vector3(120.3f, 8f, 121.3f),
			new Vector3(118.6f, 8f, 73.9f),
			new Vector3(104.1f, 8f, 31.8f),
			new Vector3(81.3f, 8f, -11.4f),
			new Vector3(56.4f, 8f, -47.8f)
		});
		racearray2 = new Array(new object[]
		{
			new Vector3(39.6f, 8f, -93f),
			new Vector3(3f, 8f, -150.9f),
			new Vector3(-73.7f, 8f, -176.6f),
			new Vector3(-158.2f, 8f, -113.2f),
			new Vector3(-254.5f, 8f, -73.7f),
			new Vector3(-359.1f, 8f, -95.8f),
			new Vector3(-410.6f, 8f, -172.4f),
			new Vector3(-390f, 8f, -252.9f),
			new Vector3(-325.7f, 8f, -281.3f),
			new Vector3(-260.3f, 8f, -238.6f),
			new Vector3(-248.1f, 8f, -154.8f),
			new Vector3(-276.9f, 8f, -43.8f),
			new Vector3(-316.4f, 8f, 59.2f),
			new Vector3(-369.7f, 8f, 195.4f),
			new Vector3(-369.7f, 8f, 334f),
			new Vector3(-401.6f, 8f, 467.6f),
			new Vector3(-463.8f, 8f, 514.6f),
			new Vector3(-533.5f, 8f, 481.4f),
			new Vector3(-503.5f, 8f, 407.6f),
			new Vector3(-436.6f, 8f, 403.9f),
			new Vector3(-329.2f, 8f, 385.7f),
			new Vector3(-227f, 8f, 356.6f),
			new Vector3(-158.4f, 8f, 320.4f),
			new Vector3(-78.3f, 8f, 238.1f),
			new Vector3(5.5f, 8f, 192f),
			new Vector3(97.1f, 8f, 192f),
			new Vector3(131.6f, 8f, 239.3f),
			new Vector3(108.5f, 8f, 290.2f),
			new Vector3(49.4f, 8f, 290.2f),
			new Vector3(18.5f, 8f, 226.2f),
			new Vector3(3.9f, 8f, 139.7f),
			new Vector3(3.9f, 8f, 77.2f),
			new Vector3(27.5f, 8f, 24.9f),
			new Vector3(63.7f, 8f, -18f)
		});
		racearray3 = new Array(new object[]
		{
			new Vector3(39.6f, 8f, -93f),
			new Vector3(3f, 8f, -257.9f),
			new Vector3(59.1f, 8f, -407.1f),
			new Vector3(253.3f, 8f, -506.8f),

			new Vector3(481.8f, 8f, -531.3f),
			new Vector3(653.8f, 8f, -521.4f),
			new Vector3(794.3f, 8f, -423.2f),
			new Vector3(804.7f, 8f, -307.7f),
			new Vector3(891f, 8f, -222.1f),
			new Vector3(1056.7f, 8f, -238.6f),
			new Vector3(1205.8f, 8f, -154.8f),
			new Vector3(1125.4f, 8f, -25.8f),
			new Vector3(1045.5f, 8f, 59.2f),
			new Vector3(1030.1f, 8f, 195.4f),
			new Vector3(989f, 8f, 316.1f),
			new Vector3(1081.5f, 8f, 467.6f),
			new Vector3(1113.7f, 8f, 514.6f),
			new Vector3(1072.6f, 8f, 576.6f),
			new Vector3(889.8f, 8f, 571.6f),
			new Vector3(820.1f, 8f, 477.5f),
			new Vector3(704.9f, 8f, 385.7f),
			new Vector3(568.5f, 8f, 356.6f),
			new Vector3(504.5f, 8f, 263.1f),
			new Vector3(605f, 8f, 173f),
			new Vector3(635f, 8f, 70.9f),
			new Vector3(549.3f, 8f, -8f),
			new Vector3(464.3f, 8f, 32f),
			new Vector3(382.3f, 8f, 40.3f),
			new Vector3(290.8f, 8f, 33f),
			new Vector3(230.1f, 8f, -6.6f),
			new Vector3(165.4f, 8f, -31.3f),
			new Vector3(108.1f, 8f, -57.4f),
			new Vector3(41.2f, 8f, -58.1f)
		});
	}

	/// <summary>
	/// The four markers are looked up by name once here. OnTriggerEnter dereferences them directly,
	/// so the named objects must exist in the scene.
	/// </summary>
	public virtual void Start()
	{
		halfactive1 = GameObject.Find("RacingHalfactiveCheckpoint1");
		halfactive2 = GameObject.Find("RacingHalfactiveCheckpoint2");
		deactive1 = GameObject.Find("RacingDeactiveCheckpoint1");
		deactive2 = GameObject.Find("RacingDeactiveCheckpoint2");
		guielement = GameObject.Find("GUIRacingCounter");
	}

	public virtual void Update()
	{
		// Between races (counter 0) and at the final checkpoint there is no visible next marker,
		// so the gate is set back to world orientation.
		if (racecounter == 0)
		{
			transform.rotation = Quaternion.identity;
		}
		if (racecounter == racearray.length - 1)
		{
			transform.rotation = Quaternion.identity;
		}
		// racetime accumulates only while started is true. StartRace zeroes it, and the finish
		// branch of OnTriggerEnter stops it.
		if (started)
		{
			racetime += Time.deltaTime;
		}
		checked
		{
			// At intermediate checkpoints the gate keeps facing the next marker. For example, at
			// counter 5 on the 27-entry route 1 it faces halfactive1, which sits at racearray[6].
			if (racecounter + 1 < racearray.length && racecounter > 0)
			{
				transform.LookAt(halfactive1.transform.position);
			}
		}
	}

	/// <summary>
	/// Only the plane named "PlaneNew" advances the race. Traced on route 1 (27 entries): the first
	/// pass sets the counter to 1, shows halfactive1 at entry 2 and deactive1 at entry 3, and moves
	/// the gate to entry 1. Pass 26 shows the finish texture with both forward markers parked. Pass
	/// 27 equals the length and takes the finish branch.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject plane = GameObject.Find("PlaneNew");
		if (other.gameObject == plane.gameObject)
		{
			// The counter moves before any positioning, so every index below is relative to the
			// checkpoint just reached.
			racecounter = checked(racecounter + 1);
			if (racecounter == 1)
			{
				StartRace();
			}
			// deactive1 marks the checkpoint two ahead and halfactive1 the one directly ahead.
			// When an index runs past the route, the marker is parked at y = -5000.
			if (checked(racecounter + 2) < racearray.length)
			{
				deactive1.transform.position = (Vector3)racearray[checked(racecounter + 2)];
			}
			else
			{
				deactive1.transform.position = new Vector3(0f, -5000f, 0f);
			}
			if (checked(racecounter + 1) < racearray.length)
			{
				halfactive1.transform.position = (Vector3)racearray[checked(racecounter + 1)];
			}
			else
			{
				halfactive1.transform.position = new Vector3(0f, -5000f, 0f);
				deactive1.transform.position = new Vector3(0f, -5000f, 0f);
			}
			// The trailing markers show the checkpoints two and one behind, and only for indices
			// of at least 1. At counter 1, for example, neither moves.
			if (racecounter - 2 > 0 && racecounter < racearray.length)
			{
				deactive2.transform.position = (Vector3)racearray[checked(racecounter - 2)];
			}
			if (racecounter - 1 > 0 && racecounter < racearray.length)
			{
				halfactive2.transform.position = (Vector3)racearray[checked(racecounter - 1)];
			}
			// The markers are turned toward their successors through a by-name runtime call,
			// passing the Vector3 taken from the untyped array.
			if (racecounter + 2 < racearray.length)
			{
				UnityRuntimeServices.Invoke(halfactive1.transform, "LookAt", new object[]
				{
					racearray[checked(racecounter + 2)]
				}, typeof(MonoBehaviour));
			}
			if (racecounter < racearray.length)
			{
				UnityRuntimeServices.Invoke(halfactive2.transform, "LookAt", new object[]
				{
					racearray[racecounter]
				}, typeof(MonoBehaviour));
			}
			if (racecounter + 1 < racearray.length)
			{
				transform.LookAt(halfactive1.transform.position);
			}
			// Every pass before the last shows the normal texture and marks the race as running.
			if (racecounter > 0 && racecounter < racearray.length - 1)
			{
				renderer.material.mainTexture = meineTexturNormal;
				started = true;
				finished = false;
			}
			if (racecounter == racearray.length - 1)
			{
				renderer.material.mainTexture = meineTexturFinish;
			}
			// Past the end of the route, the race finishes: all four markers are parked, the race
			// stops and the counter returns to 0, so the next pass starts a new race.
			if (racecounter < racearray.length)
			{
				transform.position = (Vector3)racearray[racecounter];
			}
			else
			{
				deactive1.transform.position = new Vector3(0f, -5000f, 0f);
				halfactive1.transform.position = new Vector3(0f, -5000f, 0f);
				deactive2.transform.position = new Vector3(0f, -5000f, 0f);
				halfactive2.transform.position = new Vector3(0f, -5000f, 0f);
				started = false;
				finished = true;
				racecounter = 0;
				// The route advances 1 to 2 to 3 and then wraps back to 1.
				if (racenumber < 3)
				{
					racenumber = checked(racenumber + 1);
				}
				else
				{
					racenumber = 1;
				}
				MonoBehaviour.print("FINISHED");
				// The gate is parked at a fixed position with the start texture until it is
				// entered again.
				transform.position = new Vector3(-161f, -1000f, -583f);
				renderer.material.mainTexture = meineTexturStart;
				// All three ghosts are told to abort, whether or not they have reached the end.
				UnityRuntimeServices.Invoke(ghostfirst.GetComponent(typeof(NPCRaceghost)), "AbortRace", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(ghostsecond.GetComponent(typeof(NPCRaceghost)), "AbortRace", new object[0], typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(ghostthird.GetComponent(typeof(NPCRaceghost)), "AbortRace", new object[0], typeof(MonoBehaviour));
				// The payoff argument is 3 when both firstfinished and secondfinished are set, 2
				// when only firstfinished is set, and 1 otherwise. The HUD component is looked up
				// as "RacingGuiscript", falling back to "RacingGuiscriptRD2" when that lookup
				// returns null.
				if (firstfinished)
				{
					if (secondfinished)
					{
						UnityRuntimeServices.Invoke(GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscript") ?? GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscriptRD2"), "Payoff", new object[]
						{
							3
						}, typeof(MonoBehaviour));
					}
					else
					{
						UnityRuntimeServices.Invoke(GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscript") ?? GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscriptRD2"), "Payoff", new object[]
						{
							2
						}, typeof(MonoBehaviour));
					}
				}
				else
				{
					UnityRuntimeServices.Invoke(GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscript") ?? GameObject.Find("HUDRaceSelector").GetComponent("RacingGuiscriptRD2"), "Payoff", new object[]
					{
						1
					}, typeof(MonoBehaviour));
				}
			}
		}
	}

	/// <summary>
	/// Collects the positions of objects named Cube1, Cube2 and so on, stopping at the first
	/// missing name, and prints them as one comma-separated string of "Vector3" followed by each
	/// position's text. testarray is never cleared, so each call appends to what earlier calls
	/// collected.
	/// </summary>
	public virtual void AnalizeRacetrack()
	{
		int count = 0;
		string list = null;
		int index = 1;
		while (GameObject.Find(RuntimeServices.op_Addition("Cube", index)) != null)
		{
			testarray.Add(GameObject.Find(RuntimeServices.op_Addition("Cube", index)).transform.position);
			index++;
		}
		index = 0;
		while (index < testarray.length)
		{
			list = (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(list, "Vector3"), testarray[index]), ","), typeof(string));
			count = checked(count + 1);
			index++;
		}
		MonoBehaviour.print(list);
	}

	/// <summary>
	/// Resets the timer, counter and finish flags, then loads the route for racenumber. A
	/// racenumber outside 1 to 3 leaves racearray and the ghosts unchanged.
	/// </summary>
	public virtual void StartRace()
	{
		racetime = 0f;
		racecounter = 1;
		firstfinished = secondfinished = thirdfinished = false;
		// Every route starts all three ghosts at the same point, each with its own difficulty as
		// myspeed. Routes 2 and 3 also set per-route textures on the AntriebGhost1 to
		// AntriebGhost3 objects.
		if (racenumber == 1)
		{
			racearray = racearray1;
			ghostfirst.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "myspeed", difficulty1);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "running", true);
			ghostsecond.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "myspeed", difficulty2);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "running", true);
			ghostthird.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "myspeed", difficulty3);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "running", true);
		}
		if (racenumber == 2)
		{
			racearray = racearray2;
			GameObject.Find("AntriebGhost1").renderer.material.mainTexture = ghosttwoone;
			GameObject.Find("AntriebGhost2").renderer.material.mainTexture = ghosttwotwo;
			GameObject.Find("AntriebGhost3").renderer.material.mainTexture = ghosttwothree;
			ghostfirst.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "myspeed", difficulty1);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "running", true);
			ghostsecond.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "myspeed", difficulty2);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "running", true);
			ghostthird.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "myspeed", difficulty3);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "running", true);
		}
		if (racenumber == 3)
		{
			racearray = racearray3;
			GameObject.Find("AntriebGhost1").renderer.material.mainTexture = ghostthreeone;
			GameObject.Find("AntriebGhost2").renderer.material.mainTexture = ghostthreetwo;
			GameObject.Find("AntriebGhost3").renderer.material.mainTexture = ghostthreethree;
			ghostfirst.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "myspeed", difficulty1);
			RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "running", true);
			ghostsecond.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "myspeed", difficulty2);
			RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "running", true);
			ghostthird.transform.position = new Vector3(44f, 8f, -37.34f);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "myspeed", difficulty3);
			RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "running", true);
		}
	}

	public virtual void Main()
	{
	}
}
