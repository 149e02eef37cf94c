/*
 * Steers an enemy plane toward a target found by name, fires a three-shot spread when nearly
 * aligned, and once its inherited health reaches zero crashes, fades and may drop crates.
 * FixedUpdate runs everything in order: steer unless locked, count down the lock, fire,
 * accelerate, run the death sequence, then despawn when far away. Firing sets locked, which pauses
 * steering for a countdown, and OnTriggerEnter lowers the health that FixedUpdate checks.
 */
using UnityEngine;
[System.Serializable]
public class EnemyThirdHard : EnemyThird
	{
	public GameObject playerOne;
	public GameObject currentTarget;
	public GameObject shot;
	public GameObject grafik;
	public float planespeed = 0.3f;
	public float maxspeed = 0.4f;
	public float planerotation = 0.5f;
	public float planeneigung = 0f;
	public int shootcooldown = 0;
	public float downwards = 0.05f;
	public bool locked = false;
	public int lockedcounter = 80;
	public bool dropped = false;
	public GameObject healthcrate;
	public GameObject moneycrate;

	public void Start()
		{
		currentTarget = GameObject.Find("PlaneNewBox");
		// Overrides the serialized value, so turns scale from 2.5 degrees per step; for example
		// the 120 to 150 band turns 3.75 degrees.
		planerotation = 2.5f;
		}
		
	public void FixedUpdate()
	{
	
	// The plane moves along its local right axis, so this is the heading error to the target, 0 to
	// 180 degrees, and it also decides when to fire.
	float angle = Vector3.Angle(transform.right, currentTarget.transform.position-transform.position);
	
	if (!locked)
	{
	
			// Picks the target's side by comparing its distance to points one unit behind and one
			// unit ahead along forward; this side turns positive about Y, the other negative, and
			// on a tie neither turns.
			if ((currentTarget.transform.position-(transform.position-transform.forward)).sqrMagnitude	< (currentTarget.transform.position-(transform.position+transform.forward)).sqrMagnitude)
			{			
			if (angle > 150)
					{
					transform.Rotate(0,planerotation*1f,0);
					SetGrafikTilt(330f);
					}
					
			if (angle > 120 && angle < 150)
					{
					transform.Rotate(0,planerotation*1.5f,0);
					SetGrafikTilt(315f);
					}
					
			if (angle > 80 && angle < 120)
					{
					transform.Rotate(0,planerotation*1f,0);
					SetGrafikTilt(330f);
					}
					
			if (angle > 50 && angle < 80)
					{
					transform.Rotate(0,planerotation*0.7f,0);
					SetGrafikTilt(339f);
					}
					
			if (angle > 5 && angle < 50)
					{
					transform.Rotate(0,planerotation*0.4f,0);
					SetGrafikTilt(354f);
					}
					
			// Exact band edges such as 150 or 5 match no band, and under 0.5 degrees nothing turns
			// or tilts.
			if (angle > 0.5f && angle < 5)
					{
					transform.Rotate(0,planerotation*0.2f,0);
					SetGrafikTilt(0f);
					}
			}

			if ((currentTarget.transform.position-(transform.position-transform.forward)).sqrMagnitude	> (currentTarget.transform.position-(transform.position+transform.forward)).sqrMagnitude)
			{			
			
			float angle2 = Vector3.Angle(transform.right, currentTarget.transform.position-transform.position);
				
				
			if (angle2 > 150)
					{
					transform.Rotate(0,planerotation*-1*1f,0);
					SetGrafikTilt(30f);
					}
					
			if (angle2 > 120 && angle2 < 150)
					{
					transform.Rotate(0,planerotation*-1*1.5f,0);
					SetGrafikTilt(45f);
					}
					
			if (angle2 > 80 && angle2 < 120)
					{
					transform.Rotate(0,planerotation*-1*1f,0);
					SetGrafikTilt(30f);
					}
					
			if (angle2 > 50 && angle2 < 80)
					{
					transform.Rotate(0,planerotation*-1*0.7f,0);
					SetGrafikTilt(21f);
					}
					
			if (angle2 > 5 && angle2 < 50)
					{
					transform.Rotate(0,planerotation*-1*0.4f,0);
					SetGrafikTilt(6f);
					}
					
			if (angle2 > 0.5f && angle2 < 5)
					{
					transform.Rotate(0,planerotation*-1*0.2f,0);
					SetGrafikTilt(0f);
					}
					
			}
			}

	if(locked)
		{
		lockedcounter--;
		
		if(lockedcounter == 0)
			{
			lockedcounter = 100;
			locked = false;
			}
			
		}
	
	if (angle < 10 && shootcooldown == 0 && health > 0)
		{
		Instantiate(shot, transform.position-transform.up, transform.rotation);
		Instantiate(shot, transform.position-transform.up+transform.forward, transform.rotation);
		Instantiate(shot, transform.position-transform.up-transform.forward, transform.rotation);
		
		// Set before the decrement below, so the next volley comes 60 steps later at the earliest,
		// and locked stops steering meanwhile.
		shootcooldown = 60;
		locked = true;
		}
		
	if (shootcooldown > 0)shootcooldown--;
	
	transform.Translate(planespeed, 0,0);
	if (planespeed*1.1f < maxspeed)planespeed = planespeed*1.1f;
	
	
	
	if(health <= 0)
		{
		if (!dropped)
			{
			
			// Floor(Random.value*10) is almost always 0 to 9, so this crate drops about six times
			// in ten and the money crate about five in ten; dropped limits this to one roll.
			if (Mathf.Floor(Random.value*10) >=4)Instantiate(healthcrate, transform.position, Quaternion.identity);
			if (Mathf.Floor(Random.value*10) >=5)Instantiate(moneycrate, transform.position+transform.forward*3, Quaternion.identity);
			dropped = true;
			}
		
		grafik.transform.Rotate(0, 0, -0.8f);
		transform.Translate(0.5f, -1, 0);
		
		foreach (Renderer renderer in GetComponentsInChildren (typeof(Renderer)))
					{
					  if(renderer.material.color.a > 0)
					  {
					  Color fade = renderer.material.color;
					  fade.a = renderer.material.color.a - 0.01f;
					  renderer.material.color = fade;
					  }
					}
		}
		
	if((transform.position-currentTarget.transform.position).sqrMagnitude > 40000)Destroy(gameObject);
	
	}
	
	void SetGrafikTilt(float tilt)
	{
	Vector3 angles = grafik.transform.localEulerAngles;
	angles.x = tilt;
	grafik.transform.localEulerAngles = angles;
	}
	
	public void OnTriggerEnter(Collider other)
	{

	if(other.gameObject.tag == "bullet")health = health-40;

	}
	}
