/*
 * Waits 100 physics steps and then calls ReLoad on the SaveLoader component of the object named
 * SaveLoader. It then destroys its own object, so the call is made once.
 */
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[System.Serializable]
public class Initilaiser : MonoBehaviour
{
    public int counter;

    public Initilaiser()
    {
        counter = 0;
    }

    public virtual void FixedUpdate()
    {
        counter = counter + 1;

        // The check is an exact match. Once the count passes 100 it never matches again, even
        // before the deferred Destroy takes effect.
        if (counter == 100)
        {
            UnityScript.Lang.UnityRuntimeServices.Invoke(GameObject.Find("SaveLoader").GetComponent("SaveLoader"), "ReLoad", new object[] { }, typeof (MonoBehaviour));

            Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
