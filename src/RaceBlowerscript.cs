/*
 * A trigger zone that boosts the dive of the plane found by the name "PlaneNew" on entry and on
 * every physics step while the plane stays inside. It works only through that plane's
 * PlanebewegungRev component: it sets blow to true, raises diveammount by an amount that depends
 * on the current dive flag, and then clears dive. The properties are read and written by name at
 * runtime, so a missing or mistyped property fails only when the trigger fires. flugzeugI is
 * looked up in Start, so a trigger callback before Start runs would dereference null.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class RaceBlowerscript : MonoBehaviour
{
	public float ammountI;

	public float ammountII;

	public GameObject flugzeugI;

	public RaceBlowerscript()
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

	/// <summary>
	/// Runs on each physics step the plane overlaps the zone. It adds 0.4 to diveammount if dive
	/// was true and 0.3 otherwise. Because dive is cleared right after, only the first step can
	/// take the 0.4 branch. For example, entering mid-dive gives 20 from OnTriggerEnter, then 20.3,
	/// 20.6 and so on.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject == flugzeugI.gameObject)
		{
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "blow", true);
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "dive"), false))
			{
				RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount"), 0.3f));
			}
			else
			{
				RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount"), 0.4f));
			}
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "dive", false);
		}
	}

	/// <summary>
	/// On entry diveammount is replaced rather than increased. It becomes 10 when the plane was not
	/// diving and 20 when it was, so any amount built up earlier is discarded.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == flugzeugI.gameObject)
		{
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "blow", true);
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "dive"), false))
			{
				RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount", 10f);
			}
			else
			{
				RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "diveammount", 20f);
			}
			RuntimeServices.SetProperty(flugzeugI.GetComponent(typeof(PlanebewegungRev)), "dive", false);
		}
	}

	public virtual void Main()
	{
	}
}
