/*
 * Each frame, moves the object 0.1 units along its x axis and 0.2 units along its z axis.
 */
using System;
using UnityEngine;

[Serializable]
public class Cameratilting : MonoBehaviour
{
    public Cameratilting()
    {
    }

    public void Update()
    {
        transform.Translate(0.1f, 0, 0.2f);
    }

    public void Main()
    {
    }
}
