/*
 * Flies an enemy plane that turns toward a target found by name, fires one shot when within 10
 * degrees of it, and crashes, fades and may drop crates when its inherited health is gone. Each
 * FixedUpdate steers unless a post-shot lock is active, fires, accelerates, plays the death
 * sequence and despawns beyond 200 units, while OnTriggerEnter supplies the damage.
 */
using UnityEngine;
[System.Serializable]
public class EnemyThirdMedium : EnemyThird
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
	/// <summary>
	/// Length of the steering pause after a shot; the first pause lasts 80 fixed steps, and since
	/// release resets it to 100, later pauses last 100.
	/// </summary>
	public int lockedcounter = 80;
	public bool dropped = false;
	public GameObject healthcrate;
	public GameObject moneycrate;

	public void Start()
		{
		currentTarget = GameObject.Find("PlaneNewBox");
		planerotation = 2.5f;
		}
		
	public void FixedUpdate()
	{
	
	float angle = Vector3.Angle(transform.right, currentTarget.transform.position-transform.position);
	
	if (!locked)
	{
	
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
		// A cooldown of 80 is shorter than later locks of 100, so a second shot can come while
		// steering is still paused.
		shootcooldown = 80;
		locked = true;
		}
		
	if (shootcooldown > 0)shootcooldown--;
	
	transform.Translate(planespeed, 0,0);
	// Grows speed by ten percent while the result stays under maxspeed: 0.3, 0.33, 0.363, 0.3993,
	// then 0.439 would exceed 0.4, so it settles at 0.3993.
	if (planespeed*1.1f < maxspeed)planespeed = planespeed*1.1f;
	
	
	
	if(health <= 0)
		{
		if (!dropped)
			{
			if (Mathf.Floor(Random.value*10) >=6)Instantiate(healthcrate, transform.position, Quaternion.identity);
			if (Mathf.Floor(Random.value*10) >=7)Instantiate(moneycrate, transform.position+transform.forward*3, Quaternion.identity);
			dropped = true;
			}
		
		// Runs every step after death: the model rolls about its z axis, the plane sinks one unit
		// while moving along its heading, and each renderer loses 0.01 alpha.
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
		
	// This compares squared distance, so the plane is removed once it is more than 200 units from
	// the target.
	if((transform.position-currentTarget.transform.position).sqrMagnitude > 40000)Destroy(gameObject);
	
	}
	
	void SetGrafikTilt(float tilt)
	{
	// Changes only the x Euler angle of the model child, so each call sets the bank absolutely
	// while y and z stay as they are.
	Vector3 angles = grafik.transform.localEulerAngles;
	angles.x = tilt;
	grafik.transform.localEulerAngles = angles;
	}
	
	public void OnTriggerEnter(Collider other)
	{

	// Each contact with a bullet-tagged collider removes 40 from the inherited health.
	if(other.gameObject.tag == "bullet")health = health-40;

	}
	}
