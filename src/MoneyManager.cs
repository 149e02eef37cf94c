/*
 * Tracks the cargo money and the discovery bonus and draws both in a bordered box on top of the
 * GUI. money is the real total. moneycurrent is the displayed value, which TickPoints raises by 1
 * every 0.01 s until it reaches money. DeductMoney lowers both values at once, while AddMoney
 * raises money at once and lets moneycurrent catch up.
 */
using System.Collections;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class MoneyManager : MonoBehaviour
{
    public int money;
    public int moneycurrent;
    public int bonus;
    public Texture2D moneyborder;
    public GUISkin style;

    public MoneyManager()
    {
        money = 0;
        moneycurrent = 0;
        bonus = 0;
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void OnGUI()
    {
        // The large negative depth draws this GUI above GUI drawn with a greater depth.
        GUI.depth = -100000;
        GUI.skin = style;

        GUI.DrawTexture(new Rect(20, 230, moneyborder.width, moneyborder.height), moneyborder);

        GUI.Label(new Rect(54, 268, moneyborder.width, moneyborder.height), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("CARGOLOAD: ", moneycurrent), " M"));

        GUI.Label(new Rect(54, 287, moneyborder.width, moneyborder.height), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("TODAYS DISCOVERIES: ", bonus), " "));
    }

    public virtual void AddBonus(int menge1)
    {
        bonus = bonus + menge1;
    }

    public virtual void AddMoney(int menge2)
    {
        // Starting the coroutine by its string name also allows StopCoroutine("TickPoints") to end
        // it.
        StartCoroutine("TickPoints", menge2);
    }

    public virtual void DeductMoney(int menge3)
    {
        money = money - menge3;
        moneycurrent = moneycurrent - menge3;
    }

    public virtual IEnumerator TickPoints(int inPoints)
    {
        money = money + inPoints;
        
        // For example, from 0, AddMoney(250) takes 250 steps, at least 2.5 s, since a wait cannot
        // be shorter than one frame.
        while (moneycurrent < money)
        {
            moneycurrent = moneycurrent + 1;

            yield return new WaitForSeconds(0.01f);
        }
    }

    public virtual void Main()
    {
    }
}
