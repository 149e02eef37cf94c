/*
 * A trigger that opens the shop. When PlaneNew enters it, running is set true on GUIMenuShop of
 * the ShopMenu set in the inspector, and pausiert is set true on the player's PlanebewegungRev.
 * Both are written by name at run time.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class IconShop : MonoBehaviour
{
    public GameObject playerOne;
    public GameObject ShopMenu;
    public int counter;

    public IconShop()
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
            Boo.Lang.Runtime.RuntimeServices.SetProperty(ShopMenu.GetComponent("GUIMenuShop"), "running", true);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(playerOne.GetComponent("PlanebewegungRev"), "pausiert", true);
        }
    }

    public virtual void Main()
    {
    }
}
