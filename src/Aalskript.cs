using UnityEngine;

[System.Serializable]
public class Aalskript : MonoBehaviour
{
    public int anglecounter  = 0;
    public float directionAngle  = 60;
    public GameObject aalKopf;

    // Use this for initialization
    public void Start()
    {
    aalKopf = GameObject.Find ("Aalsegment1");
    }
    
    //main functions for movement
    //moves the head forward since a vector3(0.3,0,0) is added
    //increments a counter which is used as a constraint
    //so after a number of calls new directions are calculated to get a "random" movement pattern
    public void FixedUpdate()
    {
  
  
  
  if(aalKopf)
  {
        // Moves the head 0.3 units per step along its local x axis.
        aalKopf.transform.Translate(0.3f,0,0);
        ++anglecounter;
        // After 200 straight steps the head turns 0.8 degrees per step until directionAngle falls
        // under 3.
        if(anglecounter >200)
        NewRandomDirection();
  }
        
        
        
    }
    
    // new random direction with some other stuff :-)
    public void NewRandomDirection()
    
{

    // A new turn of 10 to 110 degrees is chosen, and the counter reset starts another straight
    // run.
    if(directionAngle<3)
    {
    directionAngle = Random.value*100+10;
    anglecounter = 0;
    }
    else
    {
    aalKopf.transform.Rotate(0, -0.8f ,0);
    directionAngle = directionAngle - 0.8f;
    }
    
}
}
