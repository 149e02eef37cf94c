/*
 * Aims at an enemy and spawns the bullet prefab at its own position and rotation on a fixed-step
 * countdown. With no target, it searches for the nearest enemy in range and levels itself.
 */
using UnityEngine;

[System.Serializable]
public class AICannon : MonoBehaviour
{
    public Transform targetEnemy;
    public  bool activated  = true;
    public int counter  = 10;
    public int cooldown  = 50; // how often do we fire?
    public int distanz  = 30000;
    public GameObject schuss; // the bullet model to use
    // Use this for initialization
    public void Start()
    {
    // Overrides the inspector value, so after the first shot it fires every 10 fixed steps.
    cooldown = 10; // how often do we fire?
    }

    public void FixedUpdate()
    {
     // The else below pairs with the inner target check, so searching and leveling run only while
     // activated.
     if(activated == true) 
     if(targetEnemy) 
 {
 if(targetEnemy.GetComponent<EnemyThird>() && targetEnemy.GetComponent<EnemyThird>().health <= 0)
     targetEnemy = null;
 if(targetEnemy && targetEnemy.GetComponent<EnemyThirdZepKlein>() && targetEnemy.GetComponent<EnemyThirdZepKlein>().health <= 0)
     targetEnemy = null;
 transform.LookAt(targetEnemy);
 counter -=  1;
 if(counter <= 0)
 {
 Object.Instantiate(schuss, transform.position, transform.rotation);
 counter = cooldown;
 
 }
 
 }
 else
 {
 FindNewEnemy();
 // Zeroing pitch and roll leaves the cannon turned only around its vertical axis while it waits
 // for a target.
 Vector3 angles = transform.localEulerAngles;
 angles.x = 0;
 transform.localEulerAngles = angles;
 angles = transform.localEulerAngles;
 angles.z = 0;
 transform.localEulerAngles = angles;
 }
    }
    
public void FindNewEnemy()
{
GameObject[] enemys = null;
enemys = GameObject.FindGameObjectsWithTag("enemy");

// distanz is compared with squared distance, so 30000 is a radius of about 173 units.
for(int i = 0; i < enemys.Length ; ++i)
if ((enemys[i].transform.position - transform.position).sqrMagnitude <distanz)
{
if(targetEnemy) 
if ((enemys[i].transform.position - transform.position).sqrMagnitude < (targetEnemy.transform.position - transform.position).sqrMagnitude)
           targetEnemy = enemys[i].transform;
if(targetEnemy == null)
        targetEnemy= (enemys[i].transform);

}
}
}
