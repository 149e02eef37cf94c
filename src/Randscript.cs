/*
 * Pushes PlaneNewBox and PlanePenelopeBox along this object's forward axis, each by its own amount
 * every physics step, and shrinks each amount by 2% per step. While PlaneNew or PlanePenelopeBox
 * stays inside the trigger, the matching amount grows.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Randscript : MonoBehaviour
{
	public float ammountI;

	public float ammountII;

	public GameObject flugzeugI;

	public GameObject flugzeugII;

	public GameObject flugzeug2;

	public GameObject flugzeug3;

	public Randscript()
	{
		ammountI = 0f;
		ammountII = 0f;
	}

	public virtual void FixedUpdate()
	{
		if (flugzeug2 == null || flugzeug3 == null)
		{
			flugzeug2 = GameObject.Find("PlaneNewBox");
			flugzeug3 = GameObject.Find("PlanePenelopeBox");
		}
		flugzeug2.transform.position = flugzeug2.transform.position + transform.forward * ammountI;
		flugzeug3.transform.position = flugzeug3.transform.position + transform.forward * ammountII;
		ammountI *= 0.98f;
		ammountII *= 0.98f;
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (flugzeugI == null || flugzeugII == null)
		{
			flugzeugI = GameObject.Find("PlaneNew");
			flugzeugII = GameObject.Find("PlanePenelopeBox");
		}
		// Growth compounds: starting from 0 the amount goes 0.01, then 0.0205, and stops growing
		// once it reaches 5; the other amount rises by a flat 0.15.
		if (other.gameObject == flugzeugI.gameObject && ammountI < 5) ammountI = ammountI * 1.05f + 0.01f;
		if (other.gameObject == flugzeugII.gameObject) ammountII += 0.15f;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject plane = GameObject.Find("PlaneNew");
	}

	public virtual void Main()
	{
	}
}
