/*
 * Moves the object named AalsegmentNew1 0.3 units along its local x each fixed step. After 150
 * steps it turns 0.2 degrees per step toward a randomly chosen side.
 */
using UnityEngine;

[System.Serializable]
public class AalskriptNew : MonoBehaviour
{
    public int anglecounter  = 0;
    public float directionAngle  = 60;
    public string directionType  = "right";
    public GameObject aalKopf;

    // Use this for initialization
    public void Start()
    {
    aalKopf = GameObject.Find ("AalsegmentNew1");
    }
    
    public void FixedUpdate()
    {
  
  
  
  if(aalKopf)
  {
        aalKopf.transform.Translate(0.3f,0,0);
        ++anglecounter;
        if(anglecounter >150)
        NewRandomDirection();
  }
        
        
        
    }
    
public void NewRandomDirection()
{
if(directionAngle<3)
{
// Picks a new sweep of 10 to 110 degrees. From 60 it takes 286 turning steps to drop below 3. The
// counter reset then gives 150 straight steps.
directionAngle = Random.value*100+10;
anglecounter = 0;
if(Random.value*2 > 1)
    directionType = "right";
else
    directionType = "left";

}
else
{
if(directionType == "right")
{
aalKopf.transform.Rotate(0, -0.2f ,0);
directionAngle = directionAngle - 0.2f;
}

if(directionType == "left")
{
aalKopf.transform.Rotate(0, 0.2f ,0);
directionAngle = directionAngle - 0.2f;
}
}
}
}
