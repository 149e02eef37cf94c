/*
 * Plays a fixed end scene driven by a counter of fixed steps. Dialogue lines go to the Talker
 * object's GUITalker at set counts, then two full-width images fade in and the game returns to
 * scene 0. Start caches the end-screen image size and the screen width, which OnGUI uses to scale
 * both images.
 */
using UnityEngine;

[System.Serializable]
public class TimedDialoguesEnd : MonoBehaviour {
	
	public GameObject Talker;

	public int daycounter = 0;
	
	public Texture2D picPenelopeNormal;
	public Texture2D picPenelopeHappy;
	public Texture2D picPenelopeLachend;
	public Texture2D picPenelopeSauer;
	public Texture2D picPenelopeTraurig;
	public Texture2D picPenelopeUneinig;
	public Texture2D picPenelopeGelangweilt;
	
	public Texture2D picAndreasNormal;

	public Texture2D picAndreasErschreckt;
	public Texture2D picAndreasSelbstanpreisend;
	
	public Texture2D picAndreasLachend;
	
	public Texture2D picFlorina;
	public Texture2D picHerbert;
	public Texture2D picLouis;
	public Texture2D picKlaus;
	public Texture2D picJakob;
	
	public Texture2D picAndreasGrin;
	
	public Texture2D picAndreasSauer;
	
	public Texture2D picTomas;
	
	public float screenbreite;
	public float bildbreite;
	public float bildhoehe;
	
	public Texture2D picEndscreen;
	public Texture2D picThankYou;
	
	public float opacity = 0;
	public float opacity2 = 0;
	
	public void  Start (){
		bildbreite = picEndscreen.width;
		screenbreite = Screen.width;
		bildhoehe = picEndscreen.height;
	}
	
	public void  FixedUpdate (){
		
		// Every timing below compares against this count, so each dialogue line fires once, on the
		// exact step the counter reaches its value.
		daycounter = daycounter + 1;
		
		
		
		if(daycounter == 50)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("Here I am Penelope!", picAndreasNormal);
		if(daycounter == 250)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("Good! Come down here, I got something for you", picPenelopeLachend);


		//Ankunft unten im Garten
		if(daycounter == 500)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("So this is Tulip Gardens? Very nice.", picAndreasLachend);
		if(daycounter == 750)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("Beautifull isn't it? It always calmes me down.", picPenelopeNormal);
	
		//Gift
		if(daycounter == 1000)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("You said you have a gift for me earlier?", picAndreasNormal);
		if(daycounter == 1250)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("Yes, listen, I wanted to thank you.", picPenelopeHappy);
		if(daycounter == 1500)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("You helped me out a lot the last three days.", picPenelopeLachend);
		if(daycounter == 1750)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("And I really like how our teamwork is working out", picPenelopeNormal);
	
		//BEFORETHEENDUHOH
		if(daycounter == 2000)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("Hey, no problem, I told you this was going ....", picAndreasSelbstanpreisend);
		if(daycounter == 2250)
			(Talker.GetComponent("GUITalker") as GUITalker).printMessage("!!", picAndreasErschreckt);
			
		
		//Ende!
		if(daycounter > (20*120))
			opacity += 0.003f;
		if(daycounter > (29*100))
			opacity2 += 0.005f;
		
		// The scene leaves on its own after 5000 steps, or earlier on a click once the thank-you
		// fade has begun.
		if(daycounter > 5000)
			Application.LoadLevel (0);
			
		if(Input.GetKey(KeyCode.Mouse0) && daycounter > (29*100))
			Application.LoadLevel (0);
		
		}
		
	public void  OnGUI (){
		GUI.color = new Color(1,1,1,opacity);
		// The height is the image's aspect ratio times screenbreite, keeping proportions at full
		// width. For example, a 1024x512 image on a 1920-wide screen gets height 960, with its top
		// at half the screen height minus 480 plus 30. screenbreite is read only once in Start,
		// while the drawn width uses Screen.width on each call.
		GUI.DrawTexture(new Rect(
    		0,Screen.height/2-bildhoehe/bildbreite*screenbreite/2+30,
    		Screen.width, 
    		bildhoehe/bildbreite*screenbreite), picEndscreen);
    	
    	GUI.depth = -100000;
    	
    	GUI.color = new Color(1,1,1,opacity2);
		GUI.DrawTexture(new Rect(
    		0,Screen.height/2-bildhoehe/bildbreite*screenbreite/2+30,
    		Screen.width, 
    		bildhoehe/bildbreite*screenbreite), picThankYou);
	}
}
