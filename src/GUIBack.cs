/*
 * Draws one texture as a GUI label just off the top-left corner, at depth 20, each GUI pass.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIBack : MonoBehaviour
{
	public  static  float  Needle01Angle = 30f;
	public Texture2D  Needle01Texture;

	public void  Update ()
	{
	}


	public void  OnGUI ()
	{
		GUI.Label( new Rect (-5, -5, 200, 350), Needle01Texture);
		GUI.depth = 20;
	}


	public void  Main ()
	{
	}
}
