/*
 * When the PlaneNew object enters this trigger, its PlanebewegungRev myspeed drops to minspeed,
 * and this object is destroyed so it acts only once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RacingMineScript : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject planeBox = GameObject.Find("PlaneNewBox");
		GameObject plane = GameObject.Find("PlaneNew");
		if (other.gameObject == plane.gameObject)
		{
			RuntimeServices.SetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed", RuntimeServices.GetProperty(plane.GetComponent("PlanebewegungRev"), "minspeed"));
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
