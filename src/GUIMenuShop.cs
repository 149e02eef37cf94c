using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The shop where plane parts are bought and fitted. Six slots: 0 fluegel, 1 heck, 2 body,
/// 3 antrieb, 4 magnet, 5 weapon. shopArray[k] holds slot k's name, textures, prices, bought flags
/// and availability flags ([4]); the flag lists are the same arrays as the fields SaveLoader carries.
/// </summary>
[System.Serializable]
public class GUIMenuShop : MonoBehaviour
{
 public bool running = false;

 public Texture2D backGround;
 public GUISkin style;

 public bool[] fluegelAvailableArray = {true,true,true,true,true,true,true,true};
 public bool[] fluegelBoughtArray = {true,false,false,false,false,false,false,false};

 public bool[] heckAvailableArray = {true,true,true,false,false,false,false,false,false,false};
 public bool[] heckBoughtArray = {true,false,false,false,false,false,false,false,false,false};

 public bool[] bodyAvailableArray = {true,true,true,false,false,false,false,false,false,false};
 public bool[] bodyBoughtArray = {true,false,false,false,false,false,false,false,false,false};

 public bool[] antriebAvailableArray = {true,true,true,false,false,false,false};
 public bool[] antriebBoughtArray = {true,false,false,false,false,false,false};

 public bool[] magnetAvailableArray = {true,true,false,false,false};
 public bool[] magnetBoughtArray = {true,false,false,false,false};

 public bool[] weaponAvailableArray = {true,true,false,false,false};
 public bool[] weaponBoughtArray = {true,false,false,false,false};

 public int fluegelcurrentindex = 0;
 public int heckcurrentindex = 0;
 public int bodycurrentindex = 0;
 public int antriebcurrentindex = 0;
 public int magnetcurrentindex = 0;
 public int weaponcurrentindex = 0;

 public int[] fluegelPrices = {0,400,800,1200,1600,2000,2500,3000};
 public int[] heckPrices = {0,300,600,900,1200,1500,1800,2100,2400,2700};
 public int[] bodyPrices = {0,500,1000,1500,2000,2500,3000,3500,4000,4500};
 public int[] antriebPrices = {0,600,1200,1800,2400,3000,3600};
 public int[] magnetPrices = {0,500,1000,1500,2000};
 public int[] weaponPrices = {0,800,1600,2400,3200};

 public Texture2D[] fluegelTextures = new Texture2D[8];
 public Texture2D[] heckTextures = new Texture2D[10];
 public Texture2D[] bodyTextures = new Texture2D[10];
 public Texture2D[] antriebTextures = new Texture2D[7];
 public Texture2D[] magnetTextures = new Texture2D[5];
 public Texture2D[] weaponTextures = new Texture2D[5];

 // What each part gives the plane: the wings its turning, the tail its trick refill, the body its
 // health, the engine its speeds, the magnet its reach and the weapon its shoot type.
 public float[] fluegelTurncapability = {2,1.9f,1.8f,1.7f,1.6f,1.5f,1.4f,1.3f};
 public float[] heckTrickrefresh = {0.02f,0.03f,0.04f,0.05f,0.06f,0.07f,0.08f,0.09f,0.1f,0.12f};
 public float[] bodyHealthmax = {200,250,300,350,400,450,500,550,600,700};
 public float[] antriebMaxspeed = {0.9f,1,1.1f,1.2f,1.3f,1.4f,1.5f};
 public float[] antriebMinspeed = {0.3f,0.3f,0.35f,0.35f,0.4f,0.4f,0.45f};
 public float[] antriebAcceleration = {0.02f,0.022f,0.024f,0.026f,0.028f,0.03f,0.032f};
 public int[] magnetMaxdistance = {100,150,200,250,300};
 public int[] weaponShoottype = {2,1,3,4,5};

 public int currentslot = 0;

 /// <summary>
 /// Typed, sliced by the Boo runtime and cast to IList by its callers, so it is dynamic.
 /// </summary>
 public dynamic shopArray;

public void Awake () {
	BuildArray();
}

public void BuildArray () {
	shopArray = new Array(
		new Array("WINGS", fluegelTextures, fluegelPrices, fluegelBoughtArray, fluegelAvailableArray),
		new Array("TAIL", heckTextures, heckPrices, heckBoughtArray, heckAvailableArray),
		new Array("BODY", bodyTextures, bodyPrices, bodyBoughtArray, bodyAvailableArray),
		new Array("ENGINE", antriebTextures, antriebPrices, antriebBoughtArray, antriebAvailableArray),
		new Array("MAGNET", magnetTextures, magnetPrices, magnetBoughtArray, magnetAvailableArray),
		new Array("WEAPON", weaponTextures, weaponPrices, weaponBoughtArray, weaponAvailableArray));
}

/// <summary>
/// Hit boxes are offsets from the screen centre with y counted upward, as Input.mousePosition
/// gives it, and react on the press frame: the slot tabs along the top, the parts in two columns
/// of five, the leave button at the bottom right.
/// </summary>
public void Update () {

if(running == true && Input.GetKeyDown(KeyCode.Mouse0) == true)
{
	float x = Input.mousePosition.x - Screen.width / 2;
	float y = Input.mousePosition.y - Screen.height / 2;

	for(int k = 0; k < 6; k++)
	if(x > -290 + 95*k && x < -200 + 95*k && y > 160 && y < 190)
	currentslot = k;

	for(int n = 0; n < shopArray[currentslot][4].Length; n++)
	if(x > -290 + 290*(n/5) && x < -10 + 290*(n/5) && y > 110 - 40*(n%5) && y < 150 - 40*(n%5))
	PickPart(n);

	if(x > 190 && x < 290 && y > -190 && y < -150)
	{
	GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().pausiert = false;
	running = false;
	}
}

}

/// <summary>
/// An available part not yet bought is bought when the money covers its price; a bought part is
/// fitted.
/// </summary>
public void PickPart (int n) {
	MoneyManager moneyscript = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();
	if(shopArray[currentslot][3][n] == true)
	FitPart(currentslot, n);
	else if(shopArray[currentslot][4][n] == true && moneyscript.money >= shopArray[currentslot][2][n])
	{
	moneyscript.DeductMoney(shopArray[currentslot][2][n]);
	shopArray[currentslot][3][n] = true;
	}
}

/// <summary>
/// Makes part n the slot's current one, gives the plane its values and puts its texture on the
/// plane's objects as SaveLoader.ReLoad does.
/// </summary>
public void FitPart (int slot, int n) {
	PlanebewegungRev planescript = GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>();
	string[] grafik = null;
	if(slot == 0)
	{
	fluegelcurrentindex = n;
	planescript.turncapability = fluegelTurncapability[n];
	grafik = new string[] {"GrafikFluegel", "GrafikFluegel2Test", "GrafikFluegel3Back", "GrafikFluegel4Back"};
	}
	if(slot == 1)
	{
	heckcurrentindex = n;
	planescript.trickrefresh = heckTrickrefresh[n];
	grafik = new string[] {"GrafikHeck", "GrafikHeck2Test", "GrafikHeck3Back", "GrafikHeck4Back"};
	}
	if(slot == 2)
	{
	bodycurrentindex = n;
	planescript.healthmax = bodyHealthmax[n];
	grafik = new string[] {"GrafikBody", "GrafikBody2Test", "GrafikBody3Back", "GrafikBody4Back"};
	}
	if(slot == 3)
	{
	antriebcurrentindex = n;
	planescript.maxspeed = antriebMaxspeed[n];
	planescript.minspeed = antriebMinspeed[n];
	planescript.acceleration = antriebAcceleration[n];
	grafik = new string[] {"GrafikAntrieb"};
	}
	if(slot == 4)
	{
	magnetcurrentindex = n;
	GameObject.Find("PlayerKanone").GetComponent<SuckscriptPlayer>().maxdistance = magnetMaxdistance[n];
	grafik = new string[] {"PlayerKanone"};
	}
	if(slot == 5)
	{
	weaponcurrentindex = n;
	planescript.shoottype = weaponShoottype[n];
	grafik = new string[] {"GrafikKanone"};
	}
	foreach(string name in grafik)
	GameObject.Find(name).renderer.material.mainTexture = shopArray[slot][1][n];
}

/// <summary>
/// Draws the shop only while running: the slot names, the current slot's parts with their price
/// or state, the money and the leave button.
/// </summary>
public void OnGUI () {

if(running == true)
{
GUI.skin = style;
GUI.Label(new Rect(Screen.width / 2 - 300,Screen.height / 2 - 200,600,400), backGround);

for(int k = 0; k < 6; k++)
GUI.Label(new Rect(Screen.width / 2 - 290 + 95*k,Screen.height / 2 - 190,90,30), (k == currentslot ? ">" : "") + shopArray[k][0]);

for(int n = 0; n < shopArray[currentslot][4].Length; n++)
{
	string state = shopArray[currentslot][2][n] + " M";
	if(shopArray[currentslot][4][n] == false)
	state = "LOCKED";
	if(shopArray[currentslot][3][n] == true)
	state = "BOUGHT";
	if(shopArray[currentslot][3][n] == true && n == CurrentIndex(currentslot))
	state = "FITTED";
	GUI.DrawTexture(new Rect(Screen.width / 2 - 290 + 290*(n/5),Screen.height / 2 - 150 + 40*(n%5),32,32), shopArray[currentslot][1][n]);
	GUI.Label(new Rect(Screen.width / 2 - 250 + 290*(n/5),Screen.height / 2 - 150 + 40*(n%5),200,32), state);
}

GUI.Label(new Rect(Screen.width / 2 - 290,Screen.height / 2 + 110,250,30), "MONEY: " + GameObject.Find("MoneyManager").GetComponent<MoneyManager>().money + " M");
GUI.Label(new Rect(Screen.width / 2 + 190,Screen.height / 2 + 150,100,40), "LEAVE");
}

}

public int CurrentIndex (int slot) {
	int[] indexes = {fluegelcurrentindex, heckcurrentindex, bodycurrentindex, antriebcurrentindex, magnetcurrentindex, weaponcurrentindex};
	return indexes[slot];
}

public void Main () {
}
}
