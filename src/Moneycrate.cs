/*
 * A money pickup. When the object named PlaneNew or PlaneNewBox overlaps its trigger, it calls
 * AddMoney with geldwert on the MoneyManager component of the object named MoneyManager, which
 * Start finds. It then destroys itself. The Enter and Stay callbacks run the same steps.
 */
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[System.Serializable]
public class Moneycrate : MonoBehaviour
{
    public GameObject mainplane;
    public GameObject handler;
    public GameObject currentSucker;
    public float powerlevel;
    public int geldwert;
    public Vector3 planedirection;
    /// <summary>
    /// Set before the payment. This stops the Enter and Stay callbacks from both paying before the
    /// deferred Destroy takes effect.
    /// </summary>
    public bool collected;

    public Moneycrate()
    {
        powerlevel = 3;
        geldwert = 250;
    }

    public virtual void Start()
    {
        mainplane = GameObject.Find("PlaneNew");
        handler = GameObject.Find("MoneyManager");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var go = other.gameObject;

        if (!collected && (go == GameObject.Find("PlaneNew") || go == GameObject.Find("PlaneNewBox")))
        {
            collected = true;
            // The method is called by name at run time. With the default geldwert of 250, the
            // displayed cargo counts up by 250.
            UnityScript.Lang.UnityRuntimeServices.Invoke(handler.GetComponent("MoneyManager"), "AddMoney", new object[] { geldwert }, typeof (MonoBehaviour));

            Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        var go = other.gameObject;

        if (!collected && (go == GameObject.Find("PlaneNew") || go == GameObject.Find("PlaneNewBox")))
        {
            collected = true;
            UnityScript.Lang.UnityRuntimeServices.Invoke(handler.GetComponent("MoneyManager"), "AddMoney", new object[] { geldwert }, typeof (MonoBehaviour));

            Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
