using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RacingMineScript : MonoBehaviour
{
	public virtual void Update()
	{
	}

	/// <summary>
	/// Colliding with PlaneNew drops its myspeed to minspeed and destroys the mine, so each mine
	/// fires only once.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject gameObject = GameObject.Find("PlaneNewBox");
		GameObject gameObject2 = GameObject.Find("PlaneNew");
		if (other.gameObject == gameObject2.gameObject)
		{
			RuntimeServices.SetProperty(gameObject2.GetComponent("PlanebewegungRev"), "myspeed", RuntimeServices.GetProperty(gameObject2.GetComponent("PlanebewegungRev"), "minspeed"));
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
