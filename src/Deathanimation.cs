/*
 * Once running is true, counter grows by one each fixed step and drives a death sequence. A black
 * overlay fades in first, then five full-screen pictures fade in one after another, each starting
 * 100 steps after the previous one. After step 400, pressing Return reloads the current level.
 */
using UnityEngine;
[System.Serializable]
public class Deathanimation : MonoBehaviour
{
	public int counter = 0;
	public bool running = false;

	public Texture2D blacklay;

	public Texture2D animation1;
	public Texture2D animation2;
	public Texture2D animation3;
	public Texture2D animation4;
	public Texture2D animation5;


    public void FixedUpdate ()
    {
	if(running==true) 
		counter+=1;

	// Restarting is blocked until the fourth picture starts to appear, so the sequence can't be
	// skipped early.
	if(counter>400 && Input.GetKeyDown(KeyCode.Return))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void OnGUI()
	{

		// The very low depth draws this GUI on top of other OnGUI output with a higher depth.
		GUI.depth=-200000;
		if (counter>0)
		{

			//Fade in the overlay
			if(counter>1)
			{
			// Alpha is counter/150, so the overlay is fully opaque by step 150; the rectangle
			// overhangs the screen by 2 pixels to hide edge gaps.
			GUI.color = new Color(1,1,1,(1f/150)*(counter));
			GUI.DrawTexture(new Rect(-2, -2, Screen.width+4, Screen.height+4),blacklay);
			}

			//The pictures in the face
			if(counter>100)
			{
			// Each picture's alpha starts at its own offset: animation1 begins at step 101 and is
			// opaque at 250.
			GUI.color = new Color(1,1,1,(1f/150)*(counter-100));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),animation1);
			}

			if(counter>200)
			{
			GUI.color = new Color(1,1,1,(1f/150)*(counter-200));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),animation2);
			}

			if(counter>300)
			{
			GUI.color = new Color(1,1,1,(1f/150)*(counter-300));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),animation3);
			}

			if(counter>400)
			{
			GUI.color = new Color(1,1,1,(1f/150)*(counter-400));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),animation4);
			}

			if(counter>500)
			{
			GUI.color = new Color(1,1,1,(1f/150)*(counter-500));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),animation5);
			}
		}
	}
}
