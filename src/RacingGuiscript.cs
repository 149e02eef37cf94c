/*
 * Runs a race-selection and betting panel. Each frame, Update copies the race number and its bet
 * cap from the Racescript on racemanager. While running, it tests mouse clicks against fixed
 * rectangles measured from the screen centre to switch races, change the stake in steps of 50,
 * start a race or close the panel. OnGUI draws the panel from the same currentrace and mybet.
 * Starting a race stores mybet in setbet, which Payoff later multiplies by a place factor.
 * ShowTime and ShowStart write text to this object's own TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class RacingGuiscript : MonoBehaviour
{
 /// <summary>
 /// Gates both the input handling in Update and the drawing in OnGUI. Starting or closing sets it
 /// false; pressing R sets it true again.
 /// </summary>
 public bool running = true;

 public GameObject racemanager;
 public GameObject moneymanager;
 public Texture2D backGround;
 public Texture2D buttonlefthoover;
 public Texture2D buttonrighthoover;
 public Texture2D buttonleftpress;
 public Texture2D buttonrightpress;
 
 // Stage Ghosts
 public Texture2D GhostOne;
 public Texture2D GhostTwo;
 public Texture2D GhostThree;
 public Texture2D GhostFour;
 public Texture2D GhostFive;
 public Texture2D GhostSix;
 
 // Stage Ghosts Winner
 public Texture2D WinnerOne;
 public Texture2D WinnerTwo;
 public Texture2D WinnerThree;
 public Texture2D WinnerFour;
 public Texture2D WinnerFive;
 public Texture2D WinnerSix;

 // Stage Ghosts Other Stages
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
 /// Each race's type and number pair indexes shopArray[type][4][number], the flag Payoff sets when
 /// that race is won.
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
 /// currentrace is kept in 1..3. currentbet holds the chosen race's bet from Racescript and acts as
 /// the upper limit for mybet.
 /// </summary>
 public int currentrace = 1;
 public int currentbet = 1;

 /// <summary>
 /// mybet is the stake being edited: at least 500, and reset to 500 on every race change. setbet is
 /// the stake frozen at race start, and it is the only value Payoff pays on.
 /// </summary>
 public int mybet = 500;
 public int setbet = 0;

/// <summary>
/// Frame countdown that throttles the held bet buttons; both buttons share it. Starting at 20,
/// holding + counts down for 20 frames, steps on the 21st frame, and then steps every 6th frame.
/// </summary>
public int delay = 20;

public void Start () {
    // Payoff dereferences both of these, so objects with these exact names must exist at Start.
    Rewarder = GameObject.Find("RewarderManager");
    Shopmenu = GameObject.Find("HUDShop");
}

public void Update () {

if(Input.GetKeyDown("r"))
running = true;

if(running == true)
{

// A racenumber outside 1..3 leaves currentrace and currentbet as they were.
if(racemanager.GetComponent<Racescript>().racenumber == 1)
{
currentrace = 1;
currentbet = racemanager.GetComponent<Racescript>().raceonebet;
}
if(racemanager.GetComponent<Racescript>().racenumber == 2)
{
currentrace = 2;
currentbet = racemanager.GetComponent<Racescript>().racetwobet;
}
if(racemanager.GetComponent<Racescript>().racenumber == 3)
{
currentrace = 3;
currentbet = racemanager.GetComponent<Racescript>().racethreebet;
}



	// Hit tests use Input.mousePosition minus half the screen, with y pointing up. This is the
	// left arrow: GetKeyDown gives one step per click and wraps 1 to 3. Writing racenumber back
	// keeps the sync at the top of Update from undoing the change on the next frame.
	if(Input.GetKeyDown(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -178)
	if((Input.mousePosition.x - Screen.width / 2) < -143)
	if((Input.mousePosition.y - Screen.height / 2) > -7)
	if((Input.mousePosition.y - Screen.height / 2) < 29){
		if(currentrace > 1)
		currentrace = currentrace - 1; else
		currentrace = 3;
		racemanager.GetComponent<Racescript>().racenumber = currentrace;
        mybet = 500;
	}
	
// Right arrow: same test band, and it wraps 3 to 1.
if(Input.GetKeyDown(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -125)
	if((Input.mousePosition.x - Screen.width / 2) < -91)
	if((Input.mousePosition.y - Screen.height / 2) > -7)
	if((Input.mousePosition.y - Screen.height / 2) < 29){
		if(currentrace < 3)
		currentrace = currentrace + 1; else
		currentrace = 1;
		racemanager.GetComponent<Racescript>().racenumber = currentrace;
		mybet = 500;
	}

	// Minus button, read with GetKey so holding it repeats. It lowers the stake only while above
	// 500, so 550 steps to 500 and then stops.
	if(Input.GetKey(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -178)
	if((Input.mousePosition.x - Screen.width / 2) < -144)
	if((Input.mousePosition.y - Screen.height / 2) > -140)
	if((Input.mousePosition.y - Screen.height / 2) < -105){
	if(delay <= 0){	
	if(mybet > 500){
	mybet = mybet - 50;
	delay = 5;
	}
	}
	else delay = delay - 1;
		
	}
		
		
	if(Input.GetKey(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -125)
	if((Input.mousePosition.x - Screen.width / 2) < -91)
	if((Input.mousePosition.y - Screen.height / 2) > -140)
	if((Input.mousePosition.y - Screen.height / 2) < -105){
	if(delay <= 0){	
	// Raises only if mybet <= currentbet - 50 and mybet + 50 is strictly below money. Example: cap
	// 1000, money 800, mybet 700 gives 750; the next step fails because 800 < 800 is false.
	if(!(mybet > currentbet - 50) && (mybet + 50) < moneymanager.GetComponent<MoneyManager>().money){
	mybet = mybet + 50;
	delay = 5;
	}
	}
	else delay = delay - 1;
		
	}

	
	// Start button. It freezes the stake, moves racemanager to (44, 8, -37.34) one axis at a time,
	// tells the three ghosts the race, skins them by race, and unpauses PlaneNew with raceactive
	// set. Clearing running stops further input until R is pressed.
	if(Input.GetKey(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -75)
	if((Input.mousePosition.x - Screen.width / 2) < -41)
	if((Input.mousePosition.y - Screen.height / 2) > -140)
	if((Input.mousePosition.y - Screen.height / 2) < -105){
	setbet = mybet;
	 Vector3 position = racemanager.transform.position;
		 position.x = 44;
		 racemanager.transform.position = position;
		 
	position = racemanager.transform.position;
		 position.y = 8;
		 racemanager.transform.position = position;
		 
	position = racemanager.transform.position;
		 position.z = -37.34f;
		 racemanager.transform.position = position;
	
	ghostfirst.GetComponent<NPCRaceghost>().activerace = currentrace;
	ghostsecond.GetComponent<NPCRaceghost>().activerace = currentrace;
	ghostthird.GetComponent<NPCRaceghost>().activerace = currentrace;
	
	if(currentrace == 1){
	// Each assignment looks the object up by name on every start, so those names must exist in the
	// scene.
	GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostTwo;
	GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostOne;
	GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostFour;
	}
	
	if(currentrace == 2){
	GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostFive;
	GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostThree;
	GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostSix;
    }
	
	if(currentrace == 3){
	GameObject.Find("AntriebGhost1").renderer.material.mainTexture = GhostThree;
	GameObject.Find("AntriebGhost2").renderer.material.mainTexture = GhostSix;
	GameObject.Find("AntriebGhost3").renderer.material.mainTexture = GhostTwo;
	}
	
	  GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().pausiert = false;
	  GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().raceactive = true;
	  running = false;
	  
	}
	
	
		// Close button: it unpauses PlaneNew but leaves raceactive and setbet unchanged.
		if(Input.GetKey(KeyCode.Mouse0) == true)
	if((Input.mousePosition.x - Screen.width / 2) > -25)
	if((Input.mousePosition.x - Screen.width / 2) < 10)
	if((Input.mousePosition.y - Screen.height / 2) > -140)
	if((Input.mousePosition.y - Screen.height / 2) < -105){
	  GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().pausiert = false;
	  running = false;

	}
	
	}
	
	
}

public void OnGUI() {

if(running == true)
{
// grandstyle covers the background, the title and the multiplier labels; style is switched in
// later for the numbers.
GUI.skin = grandstyle;
if(currentrace == 1)
racetitle = "EASY COURSE I";
if(currentrace == 2)
racetitle = "HARD COURSE I";
if(currentrace == 3)
racetitle = "LONG COURSE I";

// GUI rectangles measure y downward, unlike the hit tests in Update. A hit-test band of -140..-105
// therefore lies 105..140 pixels below centre here.
GUI.Label(new Rect(Screen.width / 2 - (600/2),Screen.height / 2 - (400/2),600,400), backGround);
GUI.Label(new Rect(Screen.width / 2 - (300/2),Screen.height / 2 - (200/2),200,100), racetitle);

if(currentrace == 1){
//one
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 88,currentOneOne.width,currentOneOne.height), currentOneOne); 
//two
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 3,currentTwoOne.width,currentTwoOne.height), currentTwoOne); 
//three
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 + 62,currentThreeOne.width,currentThreeOne.height), currentThreeOne); 
}

if(currentrace == 2){
//one
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 88,currentOneTwo.width,currentOneTwo.height), currentOneTwo); 
//two
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 3,currentTwoTwo.width,currentTwoTwo.height), currentTwoTwo); 
//three
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 + 62,currentThreeTwo.width,currentThreeTwo.height), currentThreeTwo);
}

if(currentrace == 3){
//one
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 88,currentOneThree.width,currentOneThree.height), currentOneThree); 
//two
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 - 3,currentTwoThree.width,currentTwoThree.height), currentTwoThree); 
//three
GUI.DrawTexture(new Rect(Screen.width / 2 + 55,Screen.height / 2 + 62,currentThreeThree.width,currentThreeThree.height), currentThreeThree);
}

// These labels match the factors Payoff applies for places 1, 2 and 3.
GUI.Label(new Rect(Screen.width / 2 + 50,Screen.height / 2 - (70/2),200,100), "X2.5");
GUI.Label(new Rect(Screen.width / 2 + 50,Screen.height / 2 + (60/2),200,100), "X1.2");
GUI.Label(new Rect(Screen.width / 2 + 50,Screen.height / 2 + (190/2),200,100), "X0.6");



GUI.skin = style;

// Shows money, the race's bet cap (currentbet) and the current stake, all right-aligned through
// rightstyle.
GUI.Label(new Rect(Screen.width / 2 - 90,Screen.height / 2 + (80/2),100,100), ""+moneymanager.GetComponent<MoneyManager>().money, rightstyle);
GUI.Label(new Rect(Screen.width / 2 - 90,Screen.height / 2 + (28/2),100,100), ""+currentbet, rightstyle);
GUI.Label(new Rect(Screen.width / 2 - 90,Screen.height / 2 + (136/2),100,100), ""+mybet, rightstyle);

}

}

//Zeitanzeige
public void ShowTime(float result) {
   // Truncates to two decimals: 12.349 becomes 1234.9, floors to 1234 and ends as 12.34, giving
   // "12.34 Seconds". Alpha is forced to 1 so the text shows.
   result = Mathf.Floor(result * 100);
   result /= 100;
   Color v = renderer.material.color;
       v.a = 1;
       renderer.material.color = v;
       gameObject.GetComponent<TextMesh>().text=result +" "+"Seconds";
}

/// <summary>
/// Same alpha reset as ShowTime, then writes the given text unchanged.
/// </summary>
public void ShowStart(string textli) {
   Color v = renderer.material.color;
       v.a = 1;
       renderer.material.color = v;
       gameObject.GetComponent<TextMesh>().text=""+textli;
}

/// <summary>
/// Places 1..3 pass floor(setbet × 2.5, 1.2 or 0.6) to AddMoney and clear raceactive; any other
/// place does nothing. Example: setbet 700 gives 1750, 840 or 420. MoneyManager is found here by
/// name, not through the moneymanager field.
/// </summary>
public void Payoff(int place)
{

if(place == 1)
{
GameObject.Find("MoneyManager").GetComponent<MoneyManager>().AddMoney((int)Mathf.Floor(setbet * 2.5f));
GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().raceactive = false;

//Rewards

if(currentrace == 1)
{
// SetReward fires only while the flag is still false, then the flag is set, so the reward graphic
// shows once per item. Race 1 uses shopArray[0][4][5].
if(Shopmenu.GetComponent<GUIMenuShop>().shopArray[raceoneitemtype][4][raceoneitemnumber] == false)
Rewarder.GetComponent<GUIRewarder>().SetReward(rewardgraphic1);
Shopmenu.GetComponent<GUIMenuShop>().shopArray[raceoneitemtype][4][raceoneitemnumber] = true;
}

if(currentrace == 2)
{
if(Shopmenu.GetComponent<GUIMenuShop>().shopArray[racetwoitemtype][4][racetwoitemnumber] == false)
Rewarder.GetComponent<GUIRewarder>().SetReward(rewardgraphic2);
Shopmenu.GetComponent<GUIMenuShop>().shopArray[racetwoitemtype][4][racetwoitemnumber] = true;
}

if(currentrace == 3)
{
if(Shopmenu.GetComponent<GUIMenuShop>().shopArray[racethreeitemtype][4][racethreeitemnumber] == false)
Rewarder.GetComponent<GUIRewarder>().SetReward(rewardgraphic3);
Shopmenu.GetComponent<GUIMenuShop>().shopArray[racethreeitemtype][4][racethreeitemnumber] = true;
}

}

if(place == 2)
{
GameObject.Find("MoneyManager").GetComponent<MoneyManager>().AddMoney((int)Mathf.Floor(setbet * 1.2f));
GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().raceactive = false;
}

if(place == 3)
{
GameObject.Find("MoneyManager").GetComponent<MoneyManager>().AddMoney((int)Mathf.Floor(setbet * 0.6f));
GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().raceactive = false;
}

}
}
