/*
 * Spins the object 6 degrees about its local y axis each physics step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Rotater2 : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		transform.Rotate(0, 6f, 0);
	}

	public virtual void Main()
	{
	}
}
