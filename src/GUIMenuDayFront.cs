/*
 * Fades out a centred texture at its own size, then destroys its own object after 500 fixed steps.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIMenuDayFront : MonoBehaviour
{
	public Texture2D  backgroundTextur;
	public  int  counter = 0;

	public void  FixedUpdate ()
	{
		counter += 1;
		if (counter > 500) 
		{
			Destroy(gameObject);
		}
	}


	public void  OnGUI ()
	{
		// Alpha is 1 at counter 50 and 0 at counter 250, a slower fade that starts later than the
		// back layer's.
		var  up = 1-(counter - 50)* 0.005f;
		var  tempColor = GUI.color;
		tempColor.a = up;
		GUI.color = tempColor;
		GUI.depth = -30;
		GUI.DrawTexture( new Rect (Screen.width/2-backgroundTextur.width/2, Screen.height/2-backgroundTextur.height/2, backgroundTextur.width, backgroundTextur.height), backgroundTextur);
	}


	public void  Main ()
	{
	}
}
