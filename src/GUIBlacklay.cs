/*
 * Runs the title screen and its idle video. FixedUpdate counts fixed steps and, once a start is
 * pressed, fades out the looping music. OnGUI draws the title layers while no video plays. After
 * 2500 idle steps it instead shows the video with its own sound in place of the music. The video's
 * end or the start button resets the counter and swaps the music back. Pressing start on the title
 * fades in a solid layer and the logo, then loads level 1.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIBlacklay : MonoBehaviour
{
	public  static  float  Needle01Angle = 30f;
	public Texture2D  Overlay;
	public Texture2D  Underlay;
	public Texture2D  Middlelay;
	public Texture2D  PressStart;
	public Texture2D  blacklay;
	public Texture2D  Solid;
	public Texture2D  Logo;
	public MovieTexture  video;
	public GameObject  muckeContini;
	public GameObject  muckeVideo;
	public  bool  starting;
	public  float  coming;
	public  int  counter;
	public  bool  videoplaying;

	public void  FixedUpdate ()
	{
		// AudioSource volume is clamped to 0..1, so from 1 it falls silent after about 34 fixed
		// steps.
		if (starting) 
		{
			((AudioSource)(muckeContini.GetComponent( "AudioSource" ))) .volume +=  -0.03f;
		}
		// Counts fixed steps since the last video ended or was skipped, and compares against the
		// 2500 limit in OnGUI.
		counter += 1;
	}


	public void  OnGUI ()
	{
if (counter > 2500 && !starting) {
		GUI.color = new Color (1f, 1f, 1f, 1f);
		GUI.depth = -30;
		// The underlay's centre circles the screen centre with a period of about 157 s. At
		// Time.time 0 the sine is 1 and the cosine 0, so with an underlay 2000 wide on a 1000-wide
		// screen the centre x is 500 + 0.8·500 = 900 and the rect starts at x = −100.
		GUI.DrawTexture( new Rect ((float)Underlay.width* -1/2+ (Mathf.Sin(Time.time* 0.04f+ Mathf.PI/2)* (Underlay.width/2f-Screen.width/2f)* 0.8f+ Screen.width/2f), (float)Underlay.height* -1/2- (Mathf.Cos(Time.time* 0.04f+ Mathf.PI/2)* (Underlay.height/2f-Screen.height/2f)* 0.75f- Screen.height/2f), Underlay.width, Underlay.height), Underlay);
		GUI.depth = 0;
		GUI.DrawTexture( new Rect (-2, -2, Screen.width+4, Screen.height+4), Overlay);
		GUI.depth = 10;
		// The frame is 4 px larger on every side than the video drawn over it.
		GUI.DrawTexture( new Rect (Screen.width/2f-video.width/2- 4, Screen.height/2f-video.height/2f- 4, video.width+ 8, video.height+ 8), blacklay);
		GUI.DrawTexture( new Rect (Screen.width/2f-video.width/2, Screen.height/2f-video.height/2f, video.width, video.height), video);
		if (!video.isPlaying && !videoplaying) 
		{
			SwapSound1();
			video.Play();
		}
		// Marks the video as started so that the check below treats a stopped video as finished.
		videoplaying = true;
		if (!video.isPlaying && videoplaying) 
		{
			SwapSound2();
			counter = 0;
			video.Stop();
			videoplaying = false;
		}
		// The start button skips the video and swaps the music back, as the video's end does; the
		// next idle period plays it again.
		if (Input.GetKey(KeyCode.Joystick1Button9)) 
		{
			SwapSound2();
			counter = 0;
			video.Stop();
			videoplaying = false;
		}
	}
		// This also runs in the pass where the video just ended or was skipped.
		if (!videoplaying) 
		{
			GUI.depth = -30;
			GUI.DrawTexture( new Rect ((float)Underlay.width* -1/2+ (Mathf.Sin(Time.time* 0.04f+ Mathf.PI/2)* (Underlay.width/2f-Screen.width/2f)* 0.8f+ Screen.width/2f), (float)Underlay.height* -1/2- (Mathf.Cos(Time.time* 0.04f+ Mathf.PI/2)* (Underlay.height/2f-Screen.height/2f)* 0.75f- Screen.height/2f), Underlay.width, Underlay.height), Underlay);
			GUI.depth = -20;
			GUI.DrawTexture( new Rect (Screen.width/2f-Middlelay.width/2f, Screen.height/2f-Middlelay.height/2f, Middlelay.width, Middlelay.height), Middlelay);
			GUI.depth = 0;
			GUI.DrawTexture( new Rect (-2, -2, Screen.width+4, Screen.height+4), Overlay);
			// Alpha follows sin(Time.time), so the prompt is invisible for half of each roughly
			// 6.3 s cycle.
			GUI.color = new Color (1f, 1f, 1f, Mathf.Sin(Time.time));
			GUI.depth = 2;
			GUI.DrawTexture( new Rect (Screen.width/2f-PressStart.width/2f, Screen.height/2f-PressStart.height/2f+ 120, PressStart.width, PressStart.height), PressStart);
			if (Input.GetKeyDown(KeyCode.Joystick1Button9) || Input.GetKeyDown(KeyCode.Return)) 
			{
				print("BLA");
				// Nothing here clears starting, so the music fade and the logo fade continue until
				// the level loads.
				starting = true;
			}
			if (starting) 
			{
				GUI.depth = 3;
				GUI.color = new Color (1f, 1f, 1f, coming);
				GUI.DrawTexture( new Rect (-2, -2, Screen.width+4, Screen.height+4), Solid);
				GUI.depth = 4;
				GUI.color = new Color (1f, 1f, 1f, coming);
				GUI.DrawTexture( new Rect (Screen.width/2f-Logo.width/2f, Screen.height/2f-Logo.height/2f, Logo.width, Logo.height), Logo);
				// Coming grows per GUI pass, not per frame. It reaches full alpha after 250
				// passes, and the load waits until about 750 passes.
				coming += 0.004f;
				if (coming > 3f) 
				{
					Application.LoadLevel(1);
				}
			}
		}
	}


	public void  SwapSound1 ()
	{
		// The method is called by name at run time on the component found by its type-name string.
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeVideo.GetComponent( "AudioSource" )  , "Play" ,new object[]{}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeContini.GetComponent( "AudioSource" )  , "Pause" ,new object[]{}, typeof(MonoBehaviour));
	}


	public void  SwapSound2 ()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeVideo.GetComponent( "AudioSource" )  , "Stop" ,new object[]{}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeContini.GetComponent( "AudioSource" )  , "Play" ,new object[]{}, typeof(MonoBehaviour));
	}


	public void  Main ()
	{
	}
}
