/*
 * Keeps this component's object alive across scene loads through DontDestroyOnLoad.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Fuckyouikeepthis : MonoBehaviour
{
    public virtual void Awake()
    {
        DontDestroyOnLoad(this);
    }

    public virtual void Main()
    {
    }
}
