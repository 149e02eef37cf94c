/*
 * Runs a race-selection and betting menu, then settles the bet once the race ends. While running
 * is true, Update reads the selected race and its bet limit from the Racescript on racemanager. It
 * then turns mouse input in fixed boxes around the screen centre into race changes, bet steps,
 * start or close, and OnGUI draws the matching menu. Starting copies mybet into setbet, places
 * racemanager, configures the three ghosts and marks the PlanebewegungRev on PlaneNew as racing.
 * It then clears running, so both menu methods stay idle until the r key sets it again. Payoff
 * takes the finishing place and pays setbet times the shown multiplier through MoneyManager,
 * adding a one-time item reward for a first place.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RacingGuiscriptRD2 : MonoBehaviour
{
	/// <summary>
	/// Gates both Update's input handling and OnGUI's drawing; the start and close boxes clear it
	/// and the r key sets it again.
	/// </summary>
	public bool running = true;

	public GameObject racemanager;

	public GameObject moneymanager;

	public Texture2D backGround;

	public Texture2D buttonlefthoover;

	public Texture2D buttonrighthoover;

	public Texture2D buttonleftpress;

	public Texture2D buttonrightpress;

	public Texture2D GhostOne;

	public Texture2D GhostTwo;

	public Texture2D GhostThree;

	public Texture2D GhostFour;

	public Texture2D GhostFive;

	public Texture2D GhostSix;

	public Texture2D WinnerOne;

	public Texture2D WinnerTwo;

	public Texture2D WinnerThree;

	public Texture2D WinnerFour;

	public Texture2D WinnerFive;

	public Texture2D WinnerSix;

	public Texture2D OtherOne;

	public Texture2D OtherTwo;

	public Texture2D OtherThree;

	public Texture2D OtherFour;

	public Texture2D OtherFive;

	public Texture2D OtherSix;

	public Texture2D PlayerOne;

	public Texture2D PlayerTwo;

	public Texture2D PlayerThree;

	public Texture2D currentOneOne;

	public Texture2D currentTwoOne;

	public Texture2D currentThreeOne;

	public Texture2D currentOneTwo;

	public Texture2D currentTwoTwo;

	public Texture2D currentThreeTwo;

	public Texture2D currentOneThree;

	public Texture2D currentTwoThree;

	public Texture2D currentThreeThree;

	public GameObject Rewarder;

	public GameObject Shopmenu;

	/// <summary>
	/// Each race's type and number pair selects the flag shopArray[type][4][number] in GUIMenuShop,
	/// which Payoff checks and sets on a first place.
	/// </summary>
	public int raceoneitemtype = 0;

	public int raceoneitemnumber = 5;

	public int racetwoitemtype = 3;

	public int racetwoitemnumber = 6;

	public int racethreeitemtype = 0;

	public int racethreeitemnumber = 6;

	public Texture2D rewardgraphic1;

	public Texture2D rewardgraphic2;

	public Texture2D rewardgraphic3;

	public GUISkin style;

	public GUISkin grandstyle;

	public GUIStyle rightstyle;

	public string racetitle;

	public bool raceoneraced = false;

	public bool racetworaced = false;

	public bool racethreeraced = false;

	public GameObject ghostfirst;

	public GameObject ghostsecond;

	public GameObject ghostthird;

	/// <summary>
	/// Race index 1 to 3, shared by Update, OnGUI and Payoff; any other value draws no title or
	/// textures and gives no item reward.
	/// </summary>
	public int currentrace = 1;

	/// <summary>
	/// Upper limit for mybet, read each frame from raceonebet, racetwobet or racethreebet of the
	/// current race.
	/// </summary>
	public int currentbet = 1;

	/// <summary>
	/// Bet being edited in the menu; it starts at and resets to 500, which is also the floor the
	/// minus box stops at, and moves in steps of 50.
	/// </summary>
	public int mybet = 500;

	/// <summary>
	/// Bet frozen when the race starts; Payoff multiplies this value, not mybet.
	/// </summary>
	public int setbet = 0;

	/// <summary>
	/// Frame countdown shared by both bet boxes; a held box steps the bet only when this is zero
	/// and then reloads it with 5, so holding steps once every sixth frame, and the initial 20
	/// holds back the first step.
	/// </summary>
	public int delay = 20;

	public virtual void Start()
	{
		// Replaces any inspector assignment with lookups by object name; Payoff needs both
		// objects.
		Rewarder = GameObject.Find("RewarderManager");
		Shopmenu = GameObject.Find("HUDShop");
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("r"))
			running = true;
		if (running)
		{
			// Maps racenumber to the race and its bet limit; any other value leaves currentrace
			// and currentbet as they were on the previous frame.
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "racenumber"), 1))
			{
				currentrace = 1;
				currentbet = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "raceonebet"));
			}
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "racenumber"), 2))
			{
				currentrace = 2;
				currentbet = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "racetwobet"));
			}
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "racenumber"), 3))
			{
				currentrace = 3;
				currentbet = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(racemanager.GetComponent("Racescript"), "racethreebet"));
			}
			// Offsets are in pixels from the screen centre with y growing upward; this box (x -178
			// to -143, y -7 to 29) steps the race back, wrapping 1 to 3, and GetKeyDown makes it
			// fire once per click.
			if (Input.GetKeyDown(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -178)
					if (Input.mousePosition.x - Screen.width / 2 < -143)
						if (Input.mousePosition.y - Screen.height / 2 > -7)
							if (Input.mousePosition.y - Screen.height / 2 < 29)
							{
								if (currentrace > 1)
									currentrace--;
								else
									currentrace = 3;
								// Writing racenumber back keeps Racescript in step, so the next
								// frame's read picks up the new race and its limit; mybet returns
								// to the 500 floor.
								RuntimeServices.SetProperty(racemanager.GetComponent("Racescript"), "racenumber", currentrace);
								mybet = 500;
							}
			if (Input.GetKeyDown(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -125)
					if (Input.mousePosition.x - Screen.width / 2 < -91)
						if (Input.mousePosition.y - Screen.height / 2 > -7)
							if (Input.mousePosition.y - Screen.height / 2 < 29)
							{
								// Forward counterpart of the box above, wrapping 3 to 1.
								if (currentrace < 3)
									currentrace++;
								else
									currentrace = 1;
								RuntimeServices.SetProperty(racemanager.GetComponent("Racescript"), "racenumber", currentrace);
								mybet = 500;
							}
			// Lowering box; GetKey makes it repeat while held, paced by delay, and mybet never
			// drops below 500.
			if (Input.GetKey(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -178)
					if (Input.mousePosition.x - Screen.width / 2 < -144)
						if (Input.mousePosition.y - Screen.height / 2 > -140)
							if (Input.mousePosition.y - Screen.height / 2 < -105)
								if (!(delay > 0))
								{
									if (mybet > 500)
									{
										mybet -= 50;
										delay = 5;
									}
								}
								else
									delay--;
			if (Input.GetKey(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -125)
					if (Input.mousePosition.x - Screen.width / 2 < -91)
						if (Input.mousePosition.y - Screen.height / 2 > -140)
							if (Input.mousePosition.y - Screen.height / 2 < -105)
								if (!(delay > 0))
								{
									// Raises only while mybet is at most currentbet minus 50 and
									// mybet plus 50 is strictly below money: with currentbet 1000
									// and money 2000, 950 rises to 1000, then stops because 1000
									// exceeds 950.
									if (!(mybet > currentbet - 50) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", mybet + 50, RuntimeServices.GetProperty(moneymanager.GetComponent("MoneyManager"), "money"))))
									{
										mybet += 50;
										delay = 5;
									}
								}
								else
									delay--;
			if (Input.GetKey(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -75)
					if (Input.mousePosition.x - Screen.width / 2 < -41)
						if (Input.mousePosition.y - Screen.height / 2 > -140)
							if (Input.mousePosition.y - Screen.height / 2 < -105)
							{
								// Start box: the bet is fixed here, before the race begins.
								setbet = mybet;
								// Each axis is written separately because position hands back a
								// copy; the net result places racemanager at (44, 8, -37.34).
								Vector3 position = racemanager.transform.position;
								racemanager.transform.position = new Vector3(44f, position.y, position.z);
								position = racemanager.transform.position;
								racemanager.transform.position = new Vector3(position.x, 8f, position.z);
								position = racemanager.transform.position;
								racemanager.transform.position = new Vector3(position.x, position.y, -37.34f);
								// The ghosts get the race index, and each race gives the three
								// AntriebGhost objects their own fixed texture set.
								RuntimeServices.SetProperty(ghostfirst.GetComponent("NPCRaceghost"), "activerace", currentrace);
								RuntimeServices.SetProperty(ghostsecond.GetComponent("NPCRaceghost"), "activerace", currentrace);
								RuntimeServices.SetProperty(ghostthird.GetComponent("NPCRaceghost"), "activerace", currentrace);
								if (currentrace == 1)
								{
									GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostTwo;
									GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostOne;
									GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostFour;
								}
								if (currentrace == 2)
								{
									GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostFive;
									GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostThree;
									GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostSix;
								}
								if (currentrace == 3)
								{
									GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostThree;
									GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostSix;
									GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostTwo;
								}
								// Unpausing and setting raceactive starts the race; clearing
								// running then shuts this menu.
								RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "pausiert", false);
								RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "raceactive", true);
								running = false;
							}
			if (Input.GetKey(KeyCode.Mouse0))
				if (Input.mousePosition.x - Screen.width / 2 > -25)
					if (Input.mousePosition.x - Screen.width / 2 < 10)
						if (Input.mousePosition.y - Screen.height / 2 > -140)
							if (Input.mousePosition.y - Screen.height / 2 < -105)
							{
								// Close box: unpauses without setting raceactive and hides the
								// menu.
								RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "pausiert", false);
								running = false;
							}
		}
	}

	public virtual void OnGUI()
	{
		if (running)
		{
			GUI.skin = grandstyle;
			if (currentrace == 1)
				racetitle = "EASY COURSE I";
			if (currentrace == 2)
				racetitle = "HARD COURSE I";
			if (currentrace == 3)
				racetitle = "LONG COURSE I";
			// GUI rects use a top-left origin with y growing downward; the 600 by 400 background
			// is centred on the screen.
			GUI.Label(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 200, 600, 400), backGround);
			GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 200, 100), racetitle);
			if (currentrace == 1)
			{
				// Three textures are stacked at y offsets -88, -3 and 62, each drawn at its native
				// size; currentrace picks the set.
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 88, currentOneOne.width, currentOneOne.height), currentOneOne);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 3, currentTwoOne.width, currentTwoOne.height), currentTwoOne);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 + 62, currentThreeOne.width, currentThreeOne.height), currentThreeOne);
			}
			if (currentrace == 2)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 88, currentOneTwo.width, currentOneTwo.height), currentOneTwo);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 3, currentTwoTwo.width, currentTwoTwo.height), currentTwoTwo);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 + 62, currentThreeTwo.width, currentThreeTwo.height), currentThreeTwo);
			}
			if (currentrace == 3)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 88, currentOneThree.width, currentOneThree.height), currentOneThree);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 - 3, currentTwoThree.width, currentTwoThree.height), currentTwoThree);
				GUI.DrawTexture(new Rect(Screen.width / 2 + 55, Screen.height / 2 + 62, currentThreeThree.width, currentThreeThree.height), currentThreeThree);
			}
			// These multipliers match the factors Payoff applies for first, second and third
			// place.
			GUI.Label(new Rect(Screen.width / 2 + 50, Screen.height / 2 - 35, 200, 100), "X2.5");
			GUI.Label(new Rect(Screen.width / 2 + 50, Screen.height / 2 + 30, 200, 100), "X1.2");
			GUI.Label(new Rect(Screen.width / 2 + 50, Screen.height / 2 + 95, 200, 100), "X0.6");
			GUI.skin = style;
			// Money is read live from MoneyManager and drawn right-aligned, with currentbet (the
			// limit) above it and mybet below it.
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[3]
			{
				new Rect(Screen.width / 2 - 90, Screen.height / 2 + 40, 100, 100),
				string.Empty + RuntimeServices.GetProperty(moneymanager.GetComponent("MoneyManager"), "money"),
				rightstyle
			}, typeof(MonoBehaviour));
			GUI.Label(new Rect(Screen.width / 2 - 90, Screen.height / 2 + 14, 100, 100), string.Empty + currentbet, rightstyle);
			GUI.Label(new Rect(Screen.width / 2 - 90, Screen.height / 2 + 68, 100, 100), string.Empty + mybet, rightstyle);
		}
	}

	public virtual void ShowTime(float result)
	{
		// Truncates to two decimals: 12.3456 becomes floor(1234.56) = 1234, then 12.34.
		result = Mathf.Floor(result * 100);
		result /= 100;
		Color color = renderer.material.color;
		// Forces the alpha to 1 so the text is visible; both the renderer and the TextMesh are
		// this GameObject's own.
		renderer.material.color = new Color(color.r, color.g, color.b, 1f);
		RuntimeServices.SetProperty(gameObject.GetComponent("TextMesh"), "text", result + " Seconds");
	}

	public virtual void ShowStart(string textli)
	{
		Color color = renderer.material.color;
		renderer.material.color = new Color(color.r, color.g, color.b, 1f);
		RuntimeServices.SetProperty(gameObject.GetComponent("TextMesh"), "text", textli);
	}

	public virtual void Payoff(int place)
	{
		if (place == 1)
		{
			// First place pays floor(setbet × 2.5), so 500 pays 1250, and clearing raceactive ends
			// the race.
			UnityRuntimeServices.Invoke(GameObject.Find("MoneyManager").GetComponent("MoneyManager"), "AddMoney", new object[1]
			{
				Mathf.Floor(setbet * 2.5f)
			}, typeof(MonoBehaviour));
			RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "raceactive", false);
			// The reward graphic is shown only while the race's shop flag is still false; the next
			// step sets the flag true, so later wins pay money alone.
			if (currentrace == 1 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { raceoneitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { raceoneitemnumber }), false))
				UnityRuntimeServices.Invoke(Rewarder.GetComponent("GUIRewarder"), "SetReward", new object[1]
				{
					rewardgraphic1
				}, typeof(MonoBehaviour));
			if (currentrace == 1)
				RuntimeServices.SetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { raceoneitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { raceoneitemnumber, true });
			if (currentrace == 2 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { racetwoitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { racetwoitemnumber }), false))
				UnityRuntimeServices.Invoke(Rewarder.GetComponent("GUIRewarder"), "SetReward", new object[1]
				{
					rewardgraphic2
				}, typeof(MonoBehaviour));
			if (currentrace == 2)
				RuntimeServices.SetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { racetwoitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { racetwoitemnumber, true });
			if (currentrace == 3 && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { racethreeitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { racethreeitemnumber }), false))
				UnityRuntimeServices.Invoke(Rewarder.GetComponent("GUIRewarder"), "SetReward", new object[1]
				{
					rewardgraphic3
				}, typeof(MonoBehaviour));
			if (currentrace == 3)
				RuntimeServices.SetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(Shopmenu.GetComponent("GUIMenuShop"), "shopArray", new object[] { racethreeitemtype }), string.Empty, new object[] { 4 }), string.Empty, new object[] { racethreeitemnumber, true });
		}
		if (place == 2)
		{
			// Second place: 500 pays 600.
			UnityRuntimeServices.Invoke(GameObject.Find("MoneyManager").GetComponent("MoneyManager"), "AddMoney", new object[1]
			{
				Mathf.Floor(setbet * 1.2f)
			}, typeof(MonoBehaviour));
			RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "raceactive", false);
		}
		if (place == 3)
		{
			// Third place: 500 pays 300. Any other place pays nothing and leaves raceactive
			// untouched.
			UnityRuntimeServices.Invoke(GameObject.Find("MoneyManager").GetComponent("MoneyManager"), "AddMoney", new object[1]
			{
				Mathf.Floor(setbet * 0.6f)
			}, typeof(MonoBehaviour));
			RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "raceactive", false);
		}
	}

	public virtual void Main()
	{
	}
}
