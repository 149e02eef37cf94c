/*
 * Moves this NPC 0.3 units along its local x axis every physics step. Once its squared distance
 * from PlaneDummy exceeds 180000, or about 424 units, it calls TurnChance on each step. TurnChance
 * sets a turn budget of 10 to 130 degrees and turns 0.2 degrees a step toward one side until the
 * budget drops below 3, then sets a new budget.
 */
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class NPCFirst : MonoBehaviour
{
    public int anglecounter;
    /// <summary>
    /// The number of degrees of turning left in the current budget. It starts at 0, so the first
    /// TurnChance call only sets a budget and does not turn.
    /// </summary>
    public float directionAngle;
    public bool ascent;
    public bool descent;
    /// <summary>
    /// leftside and rightside are the offsets from points 10 units behind and ahead along
    /// transform.forward to PlaneDummy. They are computed only when a budget is set, so the turn
    /// direction stays fixed for the whole budget.
    /// </summary>
    public Vector3 leftside;
    public Vector3 rightside;
    public GameObject wolkenhotel;

    public NPCFirst()
    {
        anglecounter = 0;
        directionAngle = 0;
        ascent = true;
        descent = false;
    }

    public virtual void Start()
    {
        wolkenhotel = GameObject.Find("PlaneDummy");
    }

    public virtual void FixedUpdate()
    {
        // If PlaneDummy is not found, the NPC does not move.
        if (wolkenhotel)
        {
            transform.Translate(0.3f, 0, 0);

            if ((transform.position - wolkenhotel.transform.position).sqrMagnitude > 180000)
                TurnChance();
        }
    }

    public virtual void TurnChance()
    {
        if (directionAngle < 3)
        {
            // For example, a budget of 40 takes about 186 steps of 0.2 to fall below 3.
            directionAngle = Random.value * 120 + 10;
            anglecounter = 0;
            leftside = wolkenhotel.transform.position - (transform.position - transform.forward * 10);
            rightside = wolkenhotel.transform.position - (transform.position + transform.forward * 10);
        }
        else if (leftside.sqrMagnitude < rightside.sqrMagnitude)
        {
            transform.Rotate(0, 0.2f, 0);
            directionAngle = directionAngle - 0.2f;
        }
        else
        {
            transform.Rotate(0, -0.2f, 0);
            directionAngle = directionAngle - 0.2f;
        }
    }

    public virtual void Main()
    {
    }
}
