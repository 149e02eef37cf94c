/*
 * A collectible icon tied to one entry of GUIMenuShop.shopArray, at index
 * [itemtype][4][itemnumber]. With the defaults that is shopArray[2][4][9]. On its first Update,
 * the icon removes itself if that entry is already true. When PlaneNew touches it, it shows
 * rewardgraphic through GUIRewarder when the entry was false, sets the entry true and destroys
 * itself. ShopMenu must be assigned in the inspector, while Awake finds the player and
 * RewarderManager by name.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[System.Serializable]
public class IconIsland : MonoBehaviour
{
    public GameObject playerOne;
    public GameObject ShopMenu;
    public GameObject Rewarder;
    public Texture2D rewardgraphic;
    /// <summary>
    /// Makes the check against shopArray run only on the first Update.
    /// </summary>
    public bool check;
    public int itemtype;
    public int itemnumber;
    public int counter;

    public IconIsland()
    {
        check = false;
        itemtype = 2;
        itemnumber = 9;
        counter = 0;
    }

    public virtual void Awake()
    {
        playerOne = GameObject.Find("PlaneNew");
        Rewarder = GameObject.Find("RewarderManager");
    }

    public virtual void Update()
    {
        if (!check)
        {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(ShopMenu.GetComponent("GUIMenuShop"), "shopArray", new object[] {itemtype}), string.Empty, new object[] {4}), string.Empty, new object[] {itemnumber}), true))
                Object.Destroy(gameObject);

            check = true;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == playerOne)
        {
            // The reward is shown only on the first collection; the entry is set true below in
            // either case.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(ShopMenu.GetComponent("GUIMenuShop"), "shopArray", new object[] {itemtype}), string.Empty, new object[] {4}), string.Empty, new object[] {itemnumber}), false))
                UnityScript.Lang.UnityRuntimeServices.Invoke(Rewarder.GetComponent("GUIRewarder"), "SetReward", new object[] {rewardgraphic}, typeof (MonoBehaviour));

            // After this write, any icon with the same itemtype and itemnumber destroys itself on
            // its first Update.
            Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(ShopMenu.GetComponent("GUIMenuShop"), "shopArray", new object[] {itemtype}), string.Empty, new object[] {4}), string.Empty, new object[] {itemnumber, true});
            Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
