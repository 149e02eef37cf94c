/*
 * A health pickup. When the object named PlaneNew or PlaneNewBox overlaps its trigger, it adds
 * healthvalue to health on PlaneNew's PlanebewegungRev component, caps the result at that
 * component's healthmax, and destroys itself. Both trigger callbacks run the same steps. Health
 * and healthmax are read and written by name through the Boo runtime, so a wrong name or a missing
 * component fails only at run time.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Healthcrate : MonoBehaviour
{
    /// <summary>
    /// The amount granted per pickup, 20 by default.
    /// </summary>
    public int healthvalue;
    /// <summary>
    /// Set before Destroy so the crate grants health once. Destroy takes effect at the end of the
    /// frame, and both trigger callbacks can fire before then.
    /// </summary>
    public bool collected;

    public Healthcrate()
    {
        healthvalue = 20;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var go = other.gameObject;

        // GameObject.Find looks the objects up by name on every call. The pickup counts whenever
        // either object touches it, but the health always goes to PlaneNew.
        if (!collected && (go == GameObject.Find("PlaneNew") || go == GameObject.Find("PlaneNewBox")))
        {
            collected = true;
            // For example, with healthmax 100 and health 50, the sum 70 is below the cap, so
            // health becomes 70. With health 90, the sum 110 is not below 100, so health is set to
            // 100. A sum exactly equal to healthmax also takes the else branch, which gives the
            // same value.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health"), healthvalue), Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "healthmax"))))
                Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health"), healthvalue));
            else Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "healthmax"));

            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        var go = other.gameObject;

        // Repeats the Enter logic so that an overlap reported only through Stay still grants
        // health. The collected flag keeps the two callbacks from both paying out.
        if (!collected && (go == GameObject.Find("PlaneNew") || go == GameObject.Find("PlaneNewBox")))
        {
            collected = true;
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health"), healthvalue), Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "healthmax"))))
                Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health"), healthvalue));
            else Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "health", Boo.Lang.Runtime.RuntimeServices.GetProperty(GameObject.Find("PlaneNew").GetComponent("PlanebewegungRev"), "healthmax"));

            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
