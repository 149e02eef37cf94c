/*
 * Each fixed step copies the x and z of the object named PlaneNew onto this object, keeping its
 * own height. The name lookup runs only while the reference is null.
 */
using UnityEngine;

[System.Serializable]
public class HUDLocation:MonoBehaviour
{
    public GameObject Mainplane;

    public void FixedUpdate()
    {
        if(Mainplane == null)
            Mainplane = GameObject.Find ("PlaneNew");
        float mainplaneposx =(Mainplane.transform.position.x);
        transform.position = new Vector3(mainplaneposx,transform.position.y,transform.position.z);
        float mainplanepos =(Mainplane.transform.position.z);
        transform.position = new Vector3(transform.position.x,transform.position.y,mainplanepos);

    }
}
