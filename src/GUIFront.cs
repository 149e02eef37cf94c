/*
 * Draws one texture as a GUI label near the top-left corner, at depth 0, each GUI pass.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIFront : MonoBehaviour
{
	public  static  float  Needle01Angle = 30f;
	public Texture2D  Needle01Texture;

	public void  Update ()
	{
	}


	public void  OnGUI ()
	{
		GUI.Label( new Rect (-5, -5, 200, 300), Needle01Texture);
		GUI.depth = 0;
	}


	public void  Main ()
	{
	}
}
