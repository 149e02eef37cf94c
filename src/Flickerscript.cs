/*
 * Makes this object's material flicker at regular intervals by driving its emission and main color
 * from a coroutine. FixedUpdate counts physics steps, resets the count and starts Flicker once the
 * count passes 400. Flicker first brightens the emission in ten steps. It then switches three
 * times between 0.4 alpha with no emission and full alpha with full emission. Finally it drops to
 * 0.2 alpha and fades back to opaque with a faint emission. The counter is the only state the two
 * methods share; the colors live on the renderer's material.
 */
using System.Collections;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class Flickerscript : MonoBehaviour
{
    /// <summary>
    /// Counts FixedUpdate calls since the last flicker started. It counts from 1 up to 401, then
    /// goes back to 0.
    /// </summary>
    public int counter;

    public Flickerscript()
    {
        counter = 0;
    }

    public virtual void FixedUpdate()
    {
        counter = counter + 1;

        // The count starts at 0 and rises by one per step, so it first exceeds 400 on the 401st
        // call. A flicker therefore starts every 401 physics steps.
        if (counter > 400)
        {
            counter = 0;

            // Flicker runs as a coroutine, and each yield resumes it after the given delay.
            // FixedUpdate keeps counting meanwhile and does not wait for the sequence to end.
            StartCoroutine_Auto(Flicker());
        }
    }

    /// <summary>
    /// The sequence has twenty-one waits of 0.05 s and one of 0.2 s, about 1.25 s in all.
    /// </summary>
    public virtual IEnumerator Flicker()
    {
        renderer.material.SetColor("_Emission", new Color(0.05f, 0.05f, 0.05f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.07f, 0.07f, 0.07f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.1f, 0.1f, 0.1f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.12f, 0.12f, 0.12f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.15f, 0.15f, 0.15f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.18f, 0.18f, 0.18f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.21f, 0.21f, 0.21f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.25f, 0.25f, 0.25f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.6f, 0.6f, 0.6f, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(1, 1, 1, 1));

        yield return new WaitForSeconds(0.05f);

        // The alpha change and the emission change are set together in each step. Each of the
        // three flashes is then one 0.05 s frame.
        renderer.material.color = new Color(1, 1, 1, 0.4f);
        renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 1);
        renderer.material.SetColor("_Emission", new Color(1, 1, 1, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.4f);
        renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 1);
        renderer.material.SetColor("_Emission", new Color(1, 1, 1, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.4f);
        renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 1);
        renderer.material.SetColor("_Emission", new Color(1, 1, 1, 1));

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.2f);
        renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));

        // At 0.2 s this is the longest pause, held at the dimmest alpha.
        yield return new WaitForSeconds(0.2f);

        renderer.material.color = new Color(1, 1, 1, 0.4f);

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.6f);

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.7f);

        yield return new WaitForSeconds(0.05f);

        renderer.material.color = new Color(1, 1, 1, 0.8f);

        yield return new WaitForSeconds(0.05f);

        renderer.material.SetColor("_Emission", new Color(0.01f, 0.01f, 0.01f, 1));
        renderer.material.color = new Color(1, 1, 1, 0.9f);

        yield return new WaitForSeconds(0.05f);

        // The sequence ends with emission 0.02 and alpha 1. The material keeps these values until
        // the next flicker begins.
        renderer.material.SetColor("_Emission", new Color(0.02f, 0.02f, 0.02f, 1));
        renderer.material.color = new Color(1, 1, 1, 1);

        yield return new WaitForSeconds(0.05f);
    }

    public virtual void Main()
    {
    }
}
