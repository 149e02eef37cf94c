/*
 * Turns the ring toward targetPenelope around its vertical axis. Within squared distance 3000 it
 * sets alpha from that distance, and it clamps alpha to 0 to 1 every fixed step.
 */
using UnityEngine;

[System.Serializable]
public class HUDRingPenelope : MonoBehaviour
{
    public Transform targetPenelope;
    public  bool activated ;
    public HUDRingPenelope ()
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
 transform.LookAt(targetPenelope);
 Vector3 angles = transform.localEulerAngles;
 angles.x = 0;
 transform.localEulerAngles = angles;
 angles = transform.localEulerAngles;
 angles.z = 0;
 transform.localEulerAngles = angles;
 if ((transform.position - targetPenelope.transform.position).sqrMagnitude < 3000)
 {
     Color distanceColor = renderer.material.color;
     // Alpha grows with squared distance d: d = 1500 gives 0.495 - 0.15 = 0.345. Beyond 3000 this
     // script leaves alpha untouched.
     distanceColor.a = 0.00033f*(transform.position - targetPenelope.transform.position).sqrMagnitude - 0.0001f*((3000 - (transform.position - targetPenelope.transform.position).sqrMagnitude));
     renderer.material.color = distanceColor;
 }
 }
 
 // These clamps also run while inactive, so they bound the manager's 0.02 fades.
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
