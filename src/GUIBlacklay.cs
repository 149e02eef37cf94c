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
		var  tru = true;
		if (starting == tru) 
		{
			((AudioSource)(muckeContini.GetComponent( "AudioSource" ))) .volume +=  0.03f* -1;
		}
		// Counts fixed steps since the last reset; the attract video starts once this passes 2500
		// without a start press.
		counter = (int)(((int)(counter)) + 1);
	}


	public void  OnGUI ()
	{
var  tru = true;
GUIBlacklay  obj = this;
// Attract mode: the idle counter ran out and start has not been pressed.
if (counter > 2500 && !starting) {
		GUI.color = new Color ((float)(1), (float)(1), (float)(1), (float)(1));
		GUI.depth = -30;
		// The underlay drifts on an ellipse, with sine for x and cosine for y at 0.04 rad/s, about
		// 157 s per loop. The swing is 80% and 75% of the overhang beyond the screen, so the edges
		// never show.
		GUI.DrawTexture( new Rect ((float)(((Texture)(Underlay)).width)* -1/2+ (Mathf.Sin(Time.time* 0.04f+ 3.1415926535898f/2)* ((((Texture)(Underlay)).width)/2f-Screen.width/2f)* 0.8f+ Screen.width/2f), (float)(((Texture)(Underlay)).height)* -1/2- (Mathf.Cos(Time.time* 0.04f+ 3.1415926535898f/2)* ((((Texture)(Underlay)).height)/2f-Screen.height/2f)* 0.75f- Screen.height/2f), (float)(((Texture)( Underlay)).width), (float)(((Texture)(Underlay)).height)), Underlay);
		GUI.depth = 0;
		GUI.DrawTexture( new Rect ((float)(-2), (float)(-2), (float)(Screen.width+4), (float)(Screen.height+4)), Overlay);
		GUI.depth = 10;
		// Black frame 4 pixels larger on each side than the centred video.
		GUI.DrawTexture( new Rect (Screen.width/2f-((Texture)(video)).width/2- 4, Screen.height/2f-((Texture)(video)).height/2f- 4, (float)(((Texture)(video)).width+ 8), (float)(((Texture)(video)).height+ 8)), blacklay);
		GUI.DrawTexture( new Rect (Screen.width/2f-((Texture)(video)).width/2, Screen.height/2f-((Texture)(video)).height/2f, (float)(((Texture)(video)).width), (float)(((Texture)(video)).height)), video);
		// The swap runs only on the first frame, before videoplaying is set.
		if (!video.isPlaying && !videoplaying) 
		{
			obj.SwapSound1();
			video.Play();
		}
		// Set every attract frame, so the next check sees the video end and returns to the menu.
		videoplaying = true;
		if (!video.isPlaying && videoplaying == tru) 
		{
			obj.SwapSound2();
			counter = 0;
			video.Stop();
			videoplaying = false;
		}
		// The start button skips the video and swaps the music back, as the video's end does; the
		// next idle period plays it again.
		if (Input.GetKey(KeyCode.Joystick1Button9)) 
		{
			obj.SwapSound2();
			counter = 0;
			video.Stop();
			videoplaying = false;
		}
	}
		// The menu is drawn whenever no video plays, including the frame the video ends.
		if (!videoplaying) 
		{
			GUI.depth = -30;
			GUI.DrawTexture( new Rect ((float)(((Texture)(Underlay)).width)* -1/2+ (Mathf.Sin(Time.time* 0.04f+ 3.1415926535898f/2)* ((((Texture)(Underlay)).width)/2f-Screen.width/2f)* 0.8f+ Screen.width/2f), (float)(((Texture)(Underlay)).height)* -1/2- (Mathf.Cos(Time.time* 0.04f+ 3.1415926535898f/2)* ((((Texture)(Underlay)).height)/2f-Screen.height/2f)* 0.75f- Screen.height/2f), (float)(((Texture)( Underlay)).width), (float)(((Texture)(Underlay)).height)), Underlay);
			GUI.depth = -20;
			GUI.DrawTexture( new Rect (Screen.width/2f-((Texture)(Middlelay)).width/2f, Screen.height/2f-((Texture)(Middlelay)).height/2f, (float)(((Texture)(Middlelay)).width), (float)(((Texture)(Middlelay)).height)), Middlelay);
			GUI.depth = 0;
			GUI.DrawTexture( new Rect ((float)(-2), (float)(-2), (float)(Screen.width+4), (float)(Screen.height+4)), Overlay);
			// Alpha follows sin(time), so the prompt pulses and is hidden for the negative half of
			// each cycle.
			GUI.color = new Color ((float)(1), (float)(1), (float)(1), Mathf.Sin(Time.time));
			GUI.depth = 2;
			GUI.DrawTexture( new Rect (Screen.width/2f-((Texture)(PressStart)).width/2f, Screen.height/2f-((Texture)(PressStart)).height/2f+ 120, (float)(((Texture)(PressStart)).width), (float)(((Texture)(PressStart)).height)), PressStart);
			if (Input.GetKeyDown(KeyCode.Joystick1Button9) || Input.GetKeyDown(KeyCode.Return)) 
			{
				print("BLA");
				starting = true;
			}
			// Fade to the logo. coming rises 0.004 per OnGUI call, and OnGUI can run several times
			// a frame, so the speed depends on frame and event rate.
			if (starting == tru) 
			{
				GUI.depth = 3;
				GUI.color = new Color ((float)(1), (float)(1), (float)(1), coming);
				GUI.DrawTexture( new Rect ((float)(-2), (float)(-2), (float)(Screen.width+4), (float)(Screen.height+4)), Solid);
				GUI.depth = 4;
				GUI.color = new Color ((float)(1), (float)(1), (float)(1), coming);
				GUI.DrawTexture( new Rect (Screen.width/2f-((Texture)(Logo)).width/2f, Screen.height/2f-((Texture)(Logo)).height/2f, (float)(((Texture)(Logo)).width), (float)(((Texture)(Logo)).height)), Logo);
				coming += 0.004f;
				// Alpha clamps at 1, so the logo stays fully shown until coming passes 3 before
				// the first level loads.
				if (coming > 3f) 
				{
					Application.LoadLevel(1);
				}
			}
		}
	}


	/// <summary>
	/// Plays the video soundtrack and pauses the menu music so it can resume.
	/// </summary>
	public void  SwapSound1 ()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeVideo.GetComponent( "AudioSource" )  , "Play" ,new object[]{}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeContini.GetComponent( "AudioSource" )  , "Pause" ,new object[]{}, typeof(MonoBehaviour));
	}


	/// <summary>
	/// Stops the video music and resumes the menu music where it paused.
	/// </summary>
	public void  SwapSound2 ()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeVideo.GetComponent( "AudioSource" )  , "Stop" ,new object[]{}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(muckeContini.GetComponent( "AudioSource" )  , "Play" ,new object[]{}, typeof(MonoBehaviour));
	}


	public void  Main ()
	{
	}
}
