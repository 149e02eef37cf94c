/*
 * Plays radio chatter on a fixed-step clock. FixedUpdate adds one to daycounter each physics step
 * and, at exact counter values, sends a line of text with a speaker portrait to the "GUITalker"
 * component on Talker through a late-bound printMessage call. The lines come in three bursts:
 * eleven from step 50 through 2500, three at 7000, 7250 and 7500, and three at 9500, 10000 and
 * 10500. After 10500 nothing more is sent.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimedDialoguesRD3 : MonoBehaviour
{
    /// <summary>
    /// Counter read by every check; the checked addition throws rather than wraps on overflow. A
    /// serialized value saved in the scene replaces the constructor's 0, and a start value above
    /// 10500 would skip every line.
    /// </summary>
    public int daycounter;

    /// <summary>
    /// Portraits passed as the second argument of printMessage; each line chooses the one for its
    /// speaker and mood.
    /// </summary>
    public Texture2D picAndreasErschreckt;

    public Texture2D picAndreasGrin;

    public Texture2D picAndreasNormal;

    public Texture2D picAndreasSauer;

    public Texture2D picAndreasSelbstanpreisend;

    public Texture2D picFlorina;

    public Texture2D picHerbert;

    public Texture2D picJakob;

    public Texture2D picKlaus;

    public Texture2D picLouis;

    public Texture2D picPenelopeGelangweilt;

    public Texture2D picPenelopeHappy;

    public Texture2D picPenelopeLachend;

    public Texture2D picPenelopeNormal;

    public Texture2D picPenelopeSauer;

    public Texture2D picPenelopeTraurig;

    public Texture2D picPenelopeUneinig;

    public Texture2D picTomas;

    /// <summary>
    /// Object whose "GUITalker" component, found by name on each call, receives every line.
    /// </summary>
    public GameObject Talker;

    public TimedDialoguesRD3()
    {
        daycounter = 0;
    }

    /// <summary>
    /// Called once per physics step. At Unity's default 0.02 s fixed step, 250 steps is 5 seconds,
    /// and the final line at 10500 arrives after 210 seconds. Each check is an exact match, so each
    /// line is sent once, as the counter passes its value.
    /// </summary>
    public void FixedUpdate()
    {
        daycounter = checked(daycounter + 1);
        if (daycounter == 50)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yawn, its too early to be flying allready", picKlaus
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "You see those Cargoloaders down there? Show some respect to them!", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Oh come on Jakob, its their job to be up early, you know that.", picHerbert
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "No, its not! ost of them would like to be miners, they just cant afford it", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "They could afford it, they just dont want to risk it!", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Just because you choose that life doesn't mean your collegues would like to.", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Tomas, you are too young to understand that!", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Were you a cargo-hauler before this Jakob?", picAndreasGrin
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yes I was, 20 years I was flying across all the landscape of our world", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "And drinking heavely probably, too", picFlorina
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Well, as long as you young ones can't surpass me at that, I'll ignore the stab", picJakob
            }, typeof(MonoBehaviour));
        }


        // After 2500 nothing fires until 7000, a silence of 4500 steps, or 90 seconds at the
        // default step.
        if (daycounter == 7000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "So, Florina, any plans for tonight? We could watch a slide or something.", picLouis
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 7250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Oh Louis, that didn't work out and it won't, trust me, remember?", picFlorina
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 7500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Public radio still on guys!", picPenelopeLachend
            }, typeof(MonoBehaviour));
        }

        // The final burst is spaced 500 steps apart, twice the interval used earlier.
        if (daycounter == 9500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Erm, but listen Andreas, since the demo is ending soon. Do you mind meeting me on Tulip Garden?",
                picPenelopeLachend
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 10000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Sure, I haven't been there yet. What do you have in mind?", picAndreasNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 10500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "You will see, just wanted to discuss something with you.", picPenelopeLachend
            }, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Empty entry point; the chatter runs from FixedUpdate alone.
    /// </summary>
    public void Main()
    {
    }
}
