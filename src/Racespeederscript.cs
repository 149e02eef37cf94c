/*
 * A speed-boost zone. While "PlaneNew" stays inside it, ammountI builds up, and while
 * "PlanePenelopeBox" stays inside it, ammountII builds up. Each physics step, FixedUpdate moves
 * "PlaneNewBox" by ammountI and "PlanePenelopeBox" by ammountII along this zone's forward axis,
 * then shrinks both amounts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Racespeederscript : MonoBehaviour
{
	public float ammountI;

	public float ammountII;

	public GameObject flugzeugI;

	public GameObject flugzeugII;

	public GameObject flugzeug2;

	public GameObject flugzeug3;

	public Racespeederscript()
	{
		ammountI = 0f;
		ammountII = 0f;
	}

	/// <summary>
	/// Each step multiplies both amounts by 0.98, so after the boost stops a push halves in about
	/// 34 steps (0.98^34 ≈ 0.50). The objects are looked up again while either reference is null.
	/// </summary>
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
		// ammountI grows geometrically from 0: 0.04, 0.088, 0.146 and so on. No growth is applied
		// once it reaches 2, so one step can leave it at most just under 2.44. ammountII grows by
		// a fixed 0.15 per step with no cap.
		if (other.gameObject == flugzeugI.gameObject && ammountI < 2f)
		{
			ammountI = ammountI * 1.2f + 0.04f;
		}
		if (other.gameObject == flugzeugII.gameObject)
		{
			ammountII += 0.15f;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject plane = GameObject.Find("PlaneNew");
		if (other.gameObject == plane.gameObject)
		{
			GameObject[] speeders = GameObject.FindGameObjectsWithTag("speeder");
			checked
			{
				for (int i = 0; i < speeders.Length; i++)
				{
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
