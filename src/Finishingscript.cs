/*
 * Plays an ending once myplane enters this trigger: it flags the finisher and player components,
 * then FixedUpdate lifts the camera and fades the audio each step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Finishingscript : MonoBehaviour
{
    public GameObject playerOne;
    public GameObject finisher;
    public GameObject playerCam;
    public GameObject myplane;
    public GameObject audiosource;
    /// <summary>
    /// Stays true until the trigger fires, so FixedUpdate does nothing before then.
    /// </summary>
    public bool initialise = true;

    public void FixedUpdate()
    {
        if (!this.initialise)
        {
            float camyvalue;
            float camxvalue;
            Vector3 campositiony;
            Vector3 campositionx;
            // Camera rises 4 and shifts 1 along world x each step, with no stopping point.
            camyvalue = playerCam.transform.position.y + 4f;
            campositiony = playerCam.transform.position;
            campositiony.y = camyvalue;
            playerCam.transform.position = campositiony;
            camxvalue = playerCam.transform.position.x + 1f;
            campositionx = playerCam.transform.position;
            campositionx.x = camxvalue;
            playerCam.transform.position = campositionx;
            // Volume, read and written by name, drops 0.002 per step: 500 steps from 1 to 0.
            RuntimeServices.SetProperty(audiosource.GetComponent("AudioSource"), "volume", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(audiosource.GetComponent("AudioSource"), "volume"), -0.002f));
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == myplane)
        {
            // Properties are set by name on the finisher's BlacklayEnd and the player's
            // PlanebewegungRevIntro components.
            RuntimeServices.SetProperty(finisher.GetComponent("BlacklayEnd"), "started", true);
            RuntimeServices.SetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "camerarunning", false);
            this.initialise = false;
        }
    }
}
