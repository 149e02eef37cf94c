/*
 * Draws one texture as a 450-wide label, centred horizontally with its top 220 px above screen
 * centre, at depth −20.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIMenuFront : MonoBehaviour
{
	public  static  float  Needle01Angle = 30f;
	public Texture2D  Needle01Texture;

	public void  Update ()
	{
	}


	public void  OnGUI ()
	{
		GUI.Label( new Rect (Screen.width/2-225, Screen.height/2-220, 450, 350), Needle01Texture);
		GUI.depth = -20;
	}


	public void  OnMouseDown ()
	{
	}


	public void  OnMouseOver ()
	{
	}


	public void  Main ()
	{
	}
}
