/*
 * Moves its object along local x by myspeed every fixed step.
 */
using UnityEngine;

[System.Serializable]
public class Dummyplane : MonoBehaviour
{
	public float myspeed = 0.6f;

	public void FixedUpdate()
	{
	this.transform.Translate(myspeed,0,0);
	}
}
