/*
 * Runs a day cycle counted in fixed steps while cicleon is true, tinting Light1 through morning,
 * evening and night ramps. At step 18501 it saves and starts a black fade. At step 19101 it loads
 * the next level and resets counter. On level 4 it jumps to level 5 after step 17001.
 */
using UnityEngine;

[System.Serializable]
public class i : MonoBehaviour
{
	public bool cicleon    = true;

	public GameObject Talker;
	public Texture2D picPenelope;
	public Texture2D blacklay;
	public bool endgame = false;
	public int counter = 0;

	public float newR = 0;
	public float newG = 0;
	public float newB = 0;

	public GameObject Light1;
	public GameObject Light2;


    public void FixedUpdate ()
    {
	if (cicleon) 
	{
		counter+=1;
		//Day beginning
		if (counter<1001)
		{
			// Every channel rises linearly from 0.30 at counter 0 to 0.95 at counter 1000, so
			// counter 500 gives 0.625.
			newR = 0.65f/1000*counter+0.30f;
	   		newG = 0.65f/1000*counter+0.30f;
	   		newB = 0.65f/1000*counter+0.30f;
	    	Light1.GetComponent<Light>().color = new Color(newR, newG, newB, 1);
		}

		//Evening lights cross fade
		if (counter>16001 && counter < 17000)
		{
			// At counter 17000 this reaches 0.79, 0.56, 0.54, the same values the night ramp
			// starts from, so the two stages join without a jump.
			newR = 0.95f-0.16f/1000*(counter-16000);
	   		newG = 0.95f-0.39f/1000*(counter-16000);
	   		newB = 0.95f-0.41f/1000*(counter-16000);
	   		Light1.GetComponent<Light>().color = new Color(newR, newG, newB, 1);
		}

		//day counter up
		if(Application.loadedLevel==4 && counter>17001) Application.LoadLevel(5);

		//Night beginning
		if (counter>17001 && counter < 18000)
		{
			// Every channel ends at 0.30 at counter 18000, the same value the morning ramp starts
			// from.
			newR = 0.79f-0.49f/1000*(counter-17000);
	   		newG = 0.56f-0.26f/1000*(counter-17000);
	   		newB = 0.54f-0.24f/1000*(counter-17000);
	    	Light1.GetComponent<Light>().color = new Color(newR, newG, newB, 1);
		}

		if(counter==18501) 
		{
			endgame = true;
			// The equality test on 18501 means the save and message run on a single step only.
			GameObject.Find("SaveLoader").GetComponent<SaveLoader>().Save();
			if(Application.loadedLevel<4) Talker.GetComponent<GUITalker>().printMessage("Ok, thats it for today. Lets continue tomorrow",picPenelope);
		}

		if(counter==19101) 
		{
			// Levels below 5 advance by one, while level 5 returns to 4, so play alternates
			// between those two.
			if(Application.loadedLevel!=5) 
				Application.LoadLevel(Application.loadedLevel+1);
			else 
				Application.LoadLevel(4);

			counter = 0;
		}
	}
	}

	public void OnGUI()
	{ 
		if(endgame)
		{
			// Alpha is 0 at counter 18501 and reaches 1 at 19101, the step where the next level
			// loads, so the screen is fully black at the switch.
			GUI.color = new Color(1,1,1,(1f/600)*(counter-18501));
			GUI.DrawTexture(new Rect(-2, -2, Screen.width+4, Screen.height+4),blacklay);
		}
	}
}
