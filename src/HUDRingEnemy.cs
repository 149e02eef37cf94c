/*
 * A HUD ring that points at an enemy assigned by HUDRingmanager. It fades in while it has a
 * target, fades out without one, and releases the target once it moves too far away.
 */
using UnityEngine;

[System.Serializable]
public class HUDRingEnemy : MonoBehaviour
{
    public Transform targetEnemy;
    public  bool activated ;
    public HUDRingEnemy ()
    {
        activated = false ;
    }

    // Use this for initialization
    public void Start()
    {
        	// Rings start invisible; HUDRingmanager raises their alpha when showing them.
        	Color startColor = renderer.material.color;
        	startColor.a = 0;
        	renderer.material.color = startColor;
    }

    public void FixedUpdate()
    {
        if(activated == true) 
	        {
	            if(targetEnemy) 
	                 {
	                     transform.LookAt(targetEnemy);
	                     // Fades in by 0.005 per fixed step, so from 0 it takes 200 steps to reach
	                     // full opacity.
	                     if(renderer.material.color.a+0.005f <= 1)
	                     {
	                         Color fadeInColor = renderer.material.color;
	                         fadeInColor.a = renderer.material.color.a+0.005f;
	                         renderer.material.color = fadeInColor;
	                     }
	                 }
	            else 
	            {
		            if(renderer.material.color.a-0.005f >= 0)
		            {
		                Color fadeOutColor = renderer.material.color;
		                fadeOutColor.a = renderer.material.color.a - 0.025f;
		                renderer.material.color = fadeOutColor;
		            }
	            }
		        // Zeroing pitch and roll keeps the ring turning only around its vertical axis.
		        Vector3 angles = transform.localEulerAngles;
		        angles.x = 0;
		        transform.localEulerAngles = angles;
		        angles = transform.localEulerAngles;
		        angles.z = 0;
		        transform.localEulerAngles = angles;
	        
	            // Squared distance 25000 is a radius of about 158 units, measured from the ring.
	            if(targetEnemy)
	                if ((transform.position - targetEnemy.transform.position).sqrMagnitude >25000)
	                           targetEnemy = null;
	     }
    }
}
