/*
 * Plays a scripted intro on a fixed-step clock: each FixedUpdate adds one to daycounter, and
 * blocks keyed to exact counter values act on other objects. They send dialogue lines with a
 * portrait to the talker, change the particle emission range, show textures through two fader
 * objects, and change the plane's speeds. Every other object is reached by component name and
 * late-bound calls, so the named components and members must exist on the assigned GameObjects.
 * Between steps 701 and 799 the plane's three speeds are eased down. At 5250 they are reset and
 * the plane is unlocked; that is the last event, and later counts trigger nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimedDialoguesIntro : MonoBehaviour
{
    /// <summary>
    /// Object whose "Buttonsfader" component receives ButtonsTexture through ShowButtons at step
    /// 5250.
    /// </summary>
    public GameObject ButtonsFader;

    public Texture2D ButtonsTexture;

    /// <summary>
    /// Step counter that every check reads; the checked addition throws rather than wraps, but only
    /// after about 2.1 billion steps.
    /// </summary>
    public int daycounter;

    /// <summary>
    /// Object whose "ParticleEmitter" component has its minEmission and maxEmission set at steps
    /// 300, 600 and 5250.
    /// </summary>
    public GameObject Particles;

    /// <summary>
    /// Portrait textures, passed as the second argument of printMessage together with each line of
    /// text.
    /// </summary>
    public Texture2D picAndreasErschreckt;

    public Texture2D picAndreasGrin;

    public Texture2D picAndreasHappy;

    public Texture2D picAndreasNormal;

    public Texture2D picAndreasSauer;

    public Texture2D picAndreasSelbstanpreisend;

    public Texture2D picAndreasZweifelnd;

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
    /// Object carrying the "GUITalker" component that every printMessage call in this script goes
    /// to.
    /// </summary>
    public GameObject Talker;

    /// <summary>
    /// Logo textures shown in turn through logosfader at steps 310, 594, 871 and 1071.
    /// </summary>
    public Texture2D Textur0;

    public Texture2D Textur1;

    public Texture2D Textur2;

    public Texture2D Textur3;

    /// <summary>
    /// Object carrying the "Logosfader" component whose ShowButtons receives Textur0 to Textur3.
    /// </summary>
    public GameObject logosfader;

    /// <summary>
    /// Object carrying the "PlanebewegungRevIntro" component whose myspeed, minspeed, maxspeed and
    /// alllocked this script reads and writes.
    /// </summary>
    public GameObject myPlane;

    public TimedDialoguesIntro()
    {
        // Unity restores serialized fields after construction, so a daycounter value saved in the
        // scene replaces this 0 and starts the timeline from that step.
        daycounter = 0;
    }

    /// <summary>
    /// Runs once per physics step, so all timings are in fixed steps; at Unity's default 0.02 s
    /// step, 200 steps is 4 seconds and 5250 is 105 seconds. Every check is an exact match, so each
    /// event fires once as the counter passes its value, and the order of the blocks in the method
    /// does not change when they fire.
    /// </summary>
    public void FixedUpdate()
    {
        daycounter = checked(daycounter + 1);
        if (daycounter == 200)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage",
                new object[] {"Damn! I'm totally lost!!", picAndreasZweifelnd}, typeof(MonoBehaviour));
        }

        if (daycounter == 300)
        {
            // Sets the emitter's range to 1–5; step 600 widens it to 3–10, and step 5250 sets it
            // to 1–3.
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "minEmission", 1);
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "maxEmission", 5);
        }

        if (daycounter == 500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Hang in there Betsi! You can't give up on me now!",
                picAndreasErschreckt
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 600)
        {
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "minEmission", 3);
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "maxEmission", 10);
        }

        // For the 99 steps from 701 to 799, each speed loses 0.005 per step while it is above
        // 0.01, so at most 0.495 can be removed. The test runs before the subtraction, so a value
        // can end just below 0.01: 0.013 becomes 0.008 and then stays there.
        if (daycounter > 700 && daycounter < 800)
        {
            // The component's type is not known at compile time, so the comparison and the
            // addition go through the runtime's operator dispatch on the property values.
            if (
                RuntimeServices.ToBool(
                    RuntimeServices.InvokeBinaryOperator("op_GreaterThan",
                        RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "myspeed"), 0.01f)))
            {
                RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "myspeed",
                    RuntimeServices.InvokeBinaryOperator("op_Addition",
                        RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "myspeed"),
                        -0.005f));
            }

            if (
                RuntimeServices.ToBool(
                    RuntimeServices.InvokeBinaryOperator("op_GreaterThan",
                        RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "minspeed"), 0.01f)))
            {
                RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "minspeed",
                    RuntimeServices.InvokeBinaryOperator("op_Addition",
                        RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "minspeed"),
                        -0.005f));
            }

            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan",
                RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "maxspeed"), 0.01f)))
            {
                RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "maxspeed",
                    RuntimeServices.InvokeBinaryOperator("op_Addition",
                        RuntimeServices.GetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "maxspeed"),
                        -0.005f));
            }
        }

        if (daycounter == 800)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage",
                new object[] {"Ah great!! Why did you have break down now, girl??", picAndreasSauer},
                typeof(MonoBehaviour));
        }

        // Hands Textur3 to the logo fader; the rest of the logo sequence sits at the end of the
        // method.
        if (daycounter == 1071)
        {
            UnityRuntimeServices.Invoke(logosfader.GetComponent("Logosfader"), "ShowButtons", new object[]
            {
                Textur3
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1120)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*This is BET51, anyone in radio range?*", picAndreasZweifelnd
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1440)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*This is BET51, can anyone hear me?*", picAndreasZweifelnd
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1840)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Betsi, it looks like we might be stuck for a bit.", picAndreasHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2040)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*This is LUX12, I got you on my radar*", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2290)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*Whats the matter? Trouble with the engine?*", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2530)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*Yea, I could use a jump start (I guess).*", picAndreasNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 2790)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "*No problem, let me take a quick look.*", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 3750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Hello there, nice to meet you", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 4000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Wow, this is some really old plane you are flying there", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 4250)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Yea, This is BET51 or Betsi, how I like to call her.", picAndreasNormal
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 4500)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Well, I dont know, but maybe you can rewire the engine output?", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 4750)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "This should get her going to the next town at least", picPenelopeHappy
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 5000)
        {
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Done, I rewired some cables. And now?", picAndreasHappy
            }, typeof(MonoBehaviour));
        }

        // Sets the speeds to 0.01, 0.01 and 0.45 no matter where the slowdown left them, clears
        // alllocked, shows the buttons and sets emission to 1–3. After this step, FixedUpdate only
        // increments the counter.
        if (daycounter == 5250)
        {
            RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "myspeed", 0.01f);
            RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "minspeed", 0.01f);
            RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "maxspeed", 0.45f);
            RuntimeServices.SetProperty(myPlane.GetComponent("PlanebewegungRevIntro"), "alllocked", false);
            UnityRuntimeServices.Invoke(Talker.GetComponent("GUITalker"), "printMessage", new object[]
            {
                "Just hit the gas a few times and hope for the best", picPenelopeHappy
            }, typeof(MonoBehaviour));

            // Shows ButtonsTexture through the buttons fader at the same step as the final line of
            // dialogue.
            UnityRuntimeServices.Invoke(ButtonsFader.GetComponent("Buttonsfader"), "ShowButtons", new object[]
            {
                ButtonsTexture
            }, typeof(MonoBehaviour));
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "minEmission", 1);
            RuntimeServices.SetProperty(Particles.GetComponent("ParticleEmitter"), "maxEmission", 3);
        }


        // Logo sequence: Textur0 at 310, Textur1 at 594, Textur2 at 871 and Textur3 at 1071, each
        // through Logosfader.ShowButtons. These interleave with the dialogue above, because only
        // the counter value decides when each one fires.
        if (daycounter == 310)
        {
            UnityRuntimeServices.Invoke(logosfader.GetComponent("Logosfader"), "ShowButtons", new object[]
            {
                Textur0
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 594)
        {
            UnityRuntimeServices.Invoke(logosfader.GetComponent("Logosfader"), "ShowButtons", new object[]
            {
                Textur1
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 871)
        {
            UnityRuntimeServices.Invoke(logosfader.GetComponent("Logosfader"), "ShowButtons", new object[]
            {
                Textur2
            }, typeof(MonoBehaviour));
        }

        if (daycounter == 1071)
        {
            UnityRuntimeServices.Invoke(logosfader.GetComponent("Logosfader"), "ShowButtons", new object[]
            {
                Textur3
            }, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Empty entry point; nothing in the timeline depends on it.
    /// </summary>
    public void Main()
    {
    }
}
