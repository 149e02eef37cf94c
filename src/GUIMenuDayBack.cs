/*
 * Fades out a centred label over fixed steps, then destroys its own object after 500 steps.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIMenuDayBack : MonoBehaviour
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
		// Alpha is 1 at counter 20 and 0 at counter 145. It is above 1 earlier and negative later.
		var  up = 1-(counter - 20)* 0.008f;
		var  tempColor = GUI.color;
		tempColor.a = up;
		GUI.color = tempColor;
		GUI.depth = -20;
		GUI.Label( new Rect (Screen.width/2-225, Screen.height/2-100, 450, 200), backgroundTextur);
	}


	public void  Main ()
	{
	}
}
