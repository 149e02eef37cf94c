/*
 * Plays a radio argument on a fixed-step clock. FixedUpdate adds one to daycounter each physics
 * step and, at exact counter values, sends a line of text with a speaker portrait to the
 * "GUITalker" component on Talker through a late-bound printMessage call. The fifteen lines come
 * at step 50 and then every 250 steps up to 3500. Nothing fires after 3500; only the counter keeps
 * rising.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimedDialoguesRD2 : MonoBehaviour
{
    /// <summary>
    /// Counter read by every check; the checked addition throws rather than wraps on overflow. A
    /// serialized value saved in the scene replaces the constructor's 0 and moves the starting
    /// point of the exchange.
    /// </summary>
    public int daycounter;

    /// <summary>
    /// Portraits passed as the second argument of printMessage; each line chooses the picture for
    /// its speaker and mood.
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
    /// Object whose "GUITalker" component, looked up by name on every call, receives each line.
    /// </summary>
    public GameObject Talker;

    public TimedDialoguesRD2()
    {
        daycounter = 0;
    }

    /// <summary>
    /// Called once per physics step. At Unity's default 0.02 s fixed step, lines arrive 5 seconds
    /// apart, and the last one, at 3500, comes after 70 seconds. Each check is an exact match, so a
    /// line is sent once, when the counter reaches its value.
    /// </summary>
    public void FixedUpdate()
    {
        daycounter = checked(daycounter + 1);
        // The first line comes 200 steps before the regular 250-step rhythm starts.
        if (daycounter == 50)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "New day, new luck! Here I come!", picFlorina
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Ey Florina! You nearly hit my plane this time!", picHerbert
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Sorry Herbert! Won't happen again!", picFlorina
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Will you keep the chatter to a minimum? This isnt a radio show!", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Hah, Like you'd know anything about smalltalk Tomas", picPenelopeUneinig
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Pah, Thats exactly the point why you keep on moaning about money", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Whoa, settle down man, what's your problem?", picAndreasSauer
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yea, what gives Tomas?", picKlaus
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "This little lady flying even though she only paid one fee is my problem!", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "We are a team! There is no rule disallowing teams in the competition!", picPenelopeUneinig
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Oh yea? Watch me get my fleet of buddies next season then!", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Oh, so you wanna make friends? Souds like a challenge to me!", picPenelopeGelangweilt
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Ok, thats enough. The landlady is to decide rules and regulations.", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yea, I can't stand this. This is supposed to be a cozy competition", picHerbert
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Radio out, the eel is coming soon", picLouis
            }, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Empty entry point; the exchange runs from FixedUpdate alone.
    /// </summary>
    public void Main()
    {
    }
}
