/*
 * Spins the object about its local y axis by rotatione degrees each physics step, 0.2 by default.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Rotater : MonoBehaviour
{
	public float rotatione;

	public Rotater()
	{
		rotatione = 0.2f;
	}

	public virtual void FixedUpdate()
	{
		transform.Rotate(0, rotatione, 0);
	}

	public virtual void Main()
	{
	}
}
