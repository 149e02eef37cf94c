/*
 * Keeps one persistent copy of the player's plane stats, shop unlock and purchase flags, selected
 * part indices, money and magnet range so they survive scene changes. Update keeps four component
 * references pointing at the current scene's objects, which it finds by name. Save pulls the
 * values from those components into this object's fields. ReLoad pushes them back, rebuilds the
 * shop and reapplies the selected part textures to the model renderers. Both methods dereference
 * all four references without checks, so Update must have run at least once in the current scene
 * first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SaveLoader : MonoBehaviour {

	/// <summary>
	/// Filled lazily by Update from scene objects; Save and ReLoad use these references without
	/// null checks.
	/// </summary>
	public GUIMenuShop shopscript;
	public PlanebewegungRev planescript;
	public MoneyManager moneyscript;
	public SuckscriptPlayer magnetscript;

	/// <summary>
	/// These defaults apply until the first Save; ReLoad writes them straight into the plane
	/// component.
	/// </summary>
	public float maxspeed = 0.9f;
	public float minspeed = 0.3f;
	public float acceleration = 0.02f;
	public float turncapability = 2;
	public float trickrefresh = 0.02f;
	public float healthmax = 200;
	public int shoottype = 2;

	/// <summary>
	/// Each Available/Bought pair has the same length within its category (8, 10, 10, 7, 5 and 5
	/// entries). By default only entry 0 is bought, which matches the current indices of 0 below.
	/// </summary>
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

	/// <summary>
	/// Selected entry per category. ReLoad also uses these as indices into the shop's texture
	/// lists, so each must stay below that list's length.
	/// </summary>
	public int fluegelcurrentindex = 0;
	public int heckcurrentindex = 0;
	public int bodycurrentindex = 0;
	public int antriebcurrentindex = 0;
	public int magnetcurrentindex = 0;
	public int weaponcurrentindex = 0;

	public int money = 0;
	public int moneycurrent = 0;
	public int bonus = 0;

	public int maxdistance = 100;
	
	public void  Awake (){
		// Keeps this object alive across scene loads, which is what lets values stored by Save
		// outlive the scene they came from.
		DontDestroyOnLoad(this);
	}
	
	public void  Update (){
		// Each reference is looked up again only when it is null, for example after a scene load
		// destroyed the previous target. If the named object is absent, Find returns null and the
		// chained GetComponent call throws.
		if (shopscript == null)
			shopscript =  GameObject.Find("HUDShop").GetComponent("GUIMenuShop") as GUIMenuShop;

		if(planescript == null)
				planescript = GameObject.Find ("PlaneNew").GetComponent ("PlanebewegungRev") as PlanebewegungRev;

		if(moneyscript == null)
				moneyscript = GameObject.Find ("MoneyManager").GetComponent ("MoneyManager") as MoneyManager;

		if(magnetscript == null)
				magnetscript = GameObject.Find ("PlayerKanone").GetComponent ("SuckscriptPlayer") as SuckscriptPlayer;
	}
	
	public void  Save (){
		this.maxspeed = planescript.maxspeed;
		this.minspeed = planescript.minspeed;
		this.acceleration = planescript.acceleration;
		this.turncapability = planescript.turncapability;
		this.trickrefresh = planescript.trickrefresh;
		this.healthmax = planescript.healthmax;
		this.shoottype = planescript.shoottype;

		// Arrays are reference types, so these lines share the shop's arrays rather than copying
		// them. Element changes the shop makes later also show here, until one side assigns a new
		// array.
		this.fluegelAvailableArray = shopscript.fluegelAvailableArray;
		this.fluegelBoughtArray = shopscript.fluegelBoughtArray;

		this.heckAvailableArray = shopscript.heckAvailableArray;
		this.heckBoughtArray = shopscript.heckBoughtArray;

		this.bodyAvailableArray = shopscript.bodyAvailableArray;
		this.bodyBoughtArray = shopscript.bodyBoughtArray;

		this.antriebAvailableArray = shopscript.antriebAvailableArray;
		this.antriebBoughtArray = shopscript.antriebBoughtArray;

		this.magnetAvailableArray = shopscript.magnetAvailableArray;
		this.magnetBoughtArray = shopscript.magnetBoughtArray;

		this.weaponAvailableArray = shopscript.weaponAvailableArray;
		this.weaponBoughtArray = shopscript.weaponBoughtArray;

		this.fluegelcurrentindex = shopscript.fluegelcurrentindex;
		this.heckcurrentindex = shopscript.heckcurrentindex;
		this.bodycurrentindex = shopscript.bodycurrentindex;
		this.antriebcurrentindex = shopscript.antriebcurrentindex;
		this.magnetcurrentindex = shopscript.magnetcurrentindex;
		this.weaponcurrentindex = shopscript.weaponcurrentindex;

		this.money = moneyscript.money;
		this.moneycurrent = moneyscript.moneycurrent;

		this.bonus = moneyscript.bonus;

		this.maxdistance = magnetscript.maxdistance;

	}
	
	public void  ReLoad (){

		planescript.maxspeed = this.maxspeed;
		planescript.minspeed = this.minspeed;
		planescript.acceleration = this.acceleration;
		planescript.turncapability = this.turncapability;
		planescript.trickrefresh = this.trickrefresh;
		planescript.healthmax = this.healthmax;
		planescript.shoottype = this.shoottype;

		// The same sharing applies in this direction, so after these lines the shop edits the
		// stored arrays directly.
		shopscript.fluegelAvailableArray = this.fluegelAvailableArray;
		shopscript.fluegelBoughtArray = this.fluegelBoughtArray;

		shopscript.heckAvailableArray = this.heckAvailableArray;
		shopscript.heckBoughtArray = this.heckBoughtArray;

		shopscript.bodyAvailableArray = this.bodyAvailableArray;
		shopscript.bodyBoughtArray = this.bodyBoughtArray;

		shopscript.antriebAvailableArray = this.antriebAvailableArray;
		shopscript.antriebBoughtArray = this.antriebBoughtArray;

		shopscript.magnetAvailableArray = this.magnetAvailableArray;
		shopscript.magnetBoughtArray = this.magnetBoughtArray;

		shopscript.weaponAvailableArray = this.weaponAvailableArray;
		shopscript.weaponBoughtArray = this.weaponBoughtArray;

		shopscript.fluegelcurrentindex = this.fluegelcurrentindex;
		shopscript.heckcurrentindex = this.heckcurrentindex;
		shopscript.bodycurrentindex = this.bodycurrentindex;
		shopscript.antriebcurrentindex = this.antriebcurrentindex;
		shopscript.magnetcurrentindex = this.magnetcurrentindex;
		shopscript.weaponcurrentindex = this.weaponcurrentindex;
		// Runs after the indices and flags are in place and before shopArray is read below, so the
		// texture lookups see the rebuilt data.
		shopscript.BuildArray();

		moneyscript.money = this.money;
		moneyscript.moneycurrent = this.moneycurrent;

		moneyscript.bonus = this.bonus;

		magnetscript.maxdistance = this.maxdistance;
		
		// shopArray[n][1] is read as a texture list per category (0 fluegel, 1 heck, 2 body, 3
		// antrieb, 4 magnet, 5 weapon), indexed by the saved current index. For example,
		// fluegelcurrentindex 2 picks element 2 of shopArray[0][1]. The same texture goes onto all
		// four fluegel, heck and body renderer copies.
		GameObject.Find ("GrafikFluegel").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[0])[1])[fluegelcurrentindex] as Texture;
		GameObject.Find ("GrafikHeck").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[1])[1])[heckcurrentindex] as Texture;
		GameObject.Find ("GrafikBody").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[2])[1])[bodycurrentindex] as Texture;

		GameObject.Find ("GrafikFluegel2Test").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[0])[1])[fluegelcurrentindex] as Texture;
		GameObject.Find ("GrafikHeck2Test").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[1])[1])[heckcurrentindex] as Texture;
		GameObject.Find ("GrafikBody2Test").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[2])[1])[bodycurrentindex] as Texture;

		GameObject.Find ("GrafikFluegel3Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[0])[1])[fluegelcurrentindex] as Texture;
		GameObject.Find ("GrafikHeck3Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[1])[1])[heckcurrentindex] as Texture;
		GameObject.Find ("GrafikBody3Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[2])[1])[bodycurrentindex] as Texture;

		GameObject.Find ("GrafikFluegel4Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[0])[1])[fluegelcurrentindex] as Texture;
		GameObject.Find ("GrafikHeck4Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[1])[1])[heckcurrentindex] as Texture;
		GameObject.Find ("GrafikBody4Back").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[2])[1])[bodycurrentindex] as Texture;

		GameObject.Find ("GrafikAntrieb").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[3])[1])[antriebcurrentindex] as Texture;

		// An entry that is not a Texture becomes null through the as cast and clears the
		// material's texture. PlayerKanone is the same object Update searches for the magnet
		// component.
		GameObject.Find ("PlayerKanone").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[4])[1])[magnetcurrentindex] as Texture;
		GameObject.Find ("GrafikKanone").renderer.material.mainTexture = ((IList)((IList)shopscript.shopArray[5])[1])[weaponcurrentindex] as Texture;
	}
}
