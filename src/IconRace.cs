/*
 * A trigger that starts a race. When PlaneNew enters it, running is set true on whichever of
 * RacingGuiscript and RacingGuiscriptRD2 exists on RacingMenu. The player's PlanebewegungRev is
 * then paused through pausiert. RacingMenu must be assigned in the inspector.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class IconRace : MonoBehaviour
{
    public GameObject playerOne;
    public GameObject RacingMenu;
    public int counter;

    public IconRace()
    {
        counter = 0;
    }

    public virtual void Awake()
    {
        playerOne = GameObject.Find("PlaneNew");
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == playerOne)
        {
            // A missing component converts to false, so either one, both or neither race script
            // can be present.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(RacingMenu.GetComponent("RacingGuiscript")))
                Boo.Lang.Runtime.RuntimeServices.SetProperty(RacingMenu.GetComponent("RacingGuiscript"), "running", true);

            if (Boo.Lang.Runtime.RuntimeServices.ToBool(RacingMenu.GetComponent("RacingGuiscriptRD2")))
                Boo.Lang.Runtime.RuntimeServices.SetProperty(RacingMenu.GetComponent("RacingGuiscriptRD2"), "running", true);

            // The player is paused even when RacingMenu has neither race script.
            Boo.Lang.Runtime.RuntimeServices.SetProperty(playerOne.GetComponent("PlanebewegungRev"), "pausiert", true);
        }
    }

    public virtual void Main()
    {
    }
}
