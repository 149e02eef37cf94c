/*
 * A trigger zone that, when the plane found by the name "PlaneNew" enters, puts its
 * PlanebewegungRev into dive mode. It turns dive on, turns blow off and sets diveammount to 20.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class RaceDiverscript : MonoBehaviour
{
	public float ammountI;

	public float ammountII;

	public GameObject flugzeugI;

	public RaceDiverscript()
	{
		ammountI = 0f;
		ammountII = 0f;
	}

	public virtual void Start()
	{
		flugzeugI = GameObject.Find("PlaneNew");
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
	}

	/// <summary>
	/// Since dive stays true after this, the next blower zone entered takes its larger, diving
	/// branch.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == flugzeugI.gameObject)
		{
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "dive", true);
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "blow", false);
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount", 20f);
		}
	}

	public virtual void Main()
	{
	}
}
