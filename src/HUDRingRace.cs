/*
 * Turns the ring toward targetRacepoint around its vertical axis while activated. It never changes
 * alpha except to clamp it to 0 to 1, so its visibility comes only from HUDRingmanager's fades.
 */
using UnityEngine;

[System.Serializable]
public class HUDRingRace : MonoBehaviour
{
    public Transform targetRacepoint;
    public  bool activated ;
    public HUDRingRace ()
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
 transform.LookAt(targetRacepoint);
 Vector3 angles = transform.localEulerAngles;
 angles.x = 0;
 transform.localEulerAngles = angles;
 angles = transform.localEulerAngles;
 angles.z = 0;
 transform.localEulerAngles = angles;
 }
 
 // Clamping runs even while inactive, so the manager's fade-out stops at 0.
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
