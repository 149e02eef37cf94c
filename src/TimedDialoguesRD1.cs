/*
 * Plays a radio conversation on a fixed-step clock. FixedUpdate adds one to daycounter each
 * physics step and, at exact counter values, sends a line of text with a speaker portrait to the
 * "GUITalker" component on Talker through a late-bound printMessage call. Lines come at step 50,
 * then every 250 steps up to 1750. After a pause until 2250 they continue every 250 steps to 3750,
 * the fifteenth and last line. After that, only the counter keeps rising.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimedDialoguesRD1 : MonoBehaviour
{
    /// <summary>
    /// Counter read by every check; the checked addition throws rather than wraps on overflow. A
    /// serialized value saved in the scene replaces the constructor's 0 and shifts where the
    /// conversation starts.
    /// </summary>
    public int daycounter;

    /// <summary>
    /// Portraits passed as the second argument of printMessage; each line picks the one for its
    /// speaker and mood.
    /// </summary>
    public Texture2D picAndreasErschreckt;

    public Texture2D picAndreasGrin;

    public Texture2D picAndreasNormal;

    public Texture2D picAndreasSelbstanpreisend;

    public Texture2D picJakob;

    public Texture2D picKlaus;

    public Texture2D picLouis;

    public Texture2D picPenelopeHappy;

    public Texture2D picPenelopeLachend;

    public Texture2D picPenelopeNormal;

    public Texture2D picPenelopeSauer;

    public Texture2D picPenelopeTraurig;

    public Texture2D picTomas;

    /// <summary>
    /// Object whose "GUITalker" component, found by name on each call, receives every line.
    /// </summary>
    public GameObject Talker;

    public TimedDialoguesRD1()
    {
        daycounter = 0;
    }

    /// <summary>
    /// Called once per physics step. At Unity's default 0.02 s fixed step, 250 steps is 5 seconds,
    /// so the first line appears after 1 second and the last after 75. Because each check is an
    /// exact match, every line is sent once, as the counter passes its value.
    /// </summary>
    public void FixedUpdate()
    {
        daycounter = checked(daycounter + 1);
        if (daycounter == 50)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Finally! The new Eelseason, damn I missed this!", picLouis
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Settle down Louis, remember what happened to you last year?", picKlaus
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Still, good to be back! And looks like we got a new one, too? kid?", picJakob
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Who? Me? My name's Andreas. Badger and legendary Eelminer", picAndreasNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Legendary? Pah, you look greener than a cabbage, Short-Bread!", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Shut it! He's with me! So you better not forget it Tomas!", picPenelopeNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yea, whatever Penelope. You two look like you deserve each other", picTomas
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Charming! Come on Andreas, lets discuss the basics in a bit.", picPenelopeNormal
            }, typeof(MonoBehaviour));
        }

        // Gap of 500 steps, 10 seconds at the default step, between the introductions and the
        // briefing that follows.
        if (daycounter == 2250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Ok, listen, the cloudeel should come soon during the morning", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Be sure to stick close to me, I'll lead you too the goods", picPenelopeLachend
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "And for godness sake, don't leave the eelhaven!", picPenelopeNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Why? I heard there are pirates around in these parts!", picAndreasErschreckt
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Thats the point! We need to get as much metal as possible", picPenelopeSauer
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Hah, I'd rather fight for it in a fair battle than pick it off an Eeel!", picAndreasSelbstanpreisend
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*Sigh*, just be carefull, ok? If I have to drag you out its gonna cost you!", picPenelopeTraurig
            }, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Empty entry point; the conversation runs from FixedUpdate alone.
    /// </summary>
    public void Main()
    {
    }
}
