/*
 * Turns the ring toward the home target around its vertical axis. Within squared distance 3000 it
 * sets alpha from that distance, then keeps alpha between 0 and 1 every step, even when inactive.
 */
using UnityEngine;

[System.Serializable]
public class HUDRingHome : MonoBehaviour
{
    public Transform targetHome;
    public  bool activated ;
    public HUDRingHome ()
    {
    activated = false ;
    }

    // Use this for initialization
    public void Start()
    {
    Color startColor = renderer.material.color;
    startColor.a = 0;
    renderer.material.color = startColor;
    }

    public void FixedUpdate()
    {
     if(activated == true) 
 {
 transform.LookAt(targetHome);
 Vector3 angles = transform.localEulerAngles;
 angles.x = 0;
 transform.localEulerAngles = angles;
 angles = transform.localEulerAngles;
 angles.z = 0;
 transform.localEulerAngles = angles;
 if ((transform.position - targetHome.transform.position).sqrMagnitude < 3000)
 {
     Color distanceColor = renderer.material.color;
     // With d the squared distance, alpha is 0.00033d - 0.0001(3000 - d). d = 3000 gives 0.99, and
     // d below about 698 goes negative and is clamped to 0, so the ring fades out near home.
     distanceColor.a = 0.00033f*(transform.position - targetHome.transform.position).sqrMagnitude - 0.0001f*((3000 - (transform.position - targetHome.transform.position).sqrMagnitude));
     renderer.material.color = distanceColor;
 }
 }
 
 if(renderer.material.color.a > 1)
 {
 Color maxColor = renderer.material.color;
 maxColor.a = 1;
 renderer.material.color = maxColor;
 }
 
 if(renderer.material.color.a <0)
 {
 Color minColor = renderer.material.color;
 minColor.a = 0;
 renderer.material.color = minColor;
 }
    }
}
