/*
 * A pickup worth 120 that the player can shake free and draw in. Each ShakeObject call adds to
 * threshhold and shaken. Crossing 5 on threshhold starts a short jitter, and crossing 40 on shaken
 * makes FixedUpdate unparent the pickup and move it toward currentSucker every physics step.
 * Contact with PlaneNew or PlaneNewBox sends AddMoney to MoneyManager, and any trigger contact
 * destroys the pickup.
 */
using UnityEngine;


public class Powerupscript3 : MonoBehaviour {
    public float shaken = 0;
    public float threshhold = 0;
    public bool loose = false;
    public bool jitter = false;
    public float jitterammountmax = 0.25f;
    public float jitterammountcur = 0;
    public GameObject mainplane;
    public GameObject handler;
    public GameObject currentSucker;
    public float powerlevel = 3;
    public int wert = 50;
    public Vector3 planedirection;
    public bool collected = false;

    public void Start() {
        mainplane = GameObject.Find("PlaneNew");
        handler = GameObject.Find("MoneyManager");
        // The inspector value of wert is discarded; this pickup always pays 120.
        wert = 120;
        
    }

    public void FixedUpdate() {
        if (loose == true){
            powerlevel = 1.5f;    
            if (transform.parent != null){
                transform.parent = null;
            }
            // Subtracting the normalized collector-to-pickup vector divided by 1.5 moves the
            // pickup about 0.67 units per step toward currentSucker, which must not be null once
            // loose.
            planedirection =  transform.position - currentSucker.transform.position;
            transform.position = transform.position - (planedirection.normalized / powerlevel);
            jitter = false;
        }
        // A jitter starting at 0.25 shrinks by 0.01 per step and ends after about 25 steps.
        if (jitter == true){
            Jitter(jitterammountcur);
            if (jitterammountcur > 0){
                jitterammountcur -= 0.01f;
            }
            if (!(jitterammountcur > 0)){
                jitter = false;
            }

        }
    }



    public void OnTriggerEnter(Collider other) {
        GameObject playerobj = other.gameObject;

        // Payment happens only for the two named objects; collected blocks a second payment from
        // OnTriggerStay before Destroy completes.
        if (!collected && (playerobj == GameObject.Find("PlaneNew") || playerobj == GameObject.Find("PlaneNewBox"))) {
            collected = true;
            transform.parent = null;
            handler.GetComponent("MoneyManager").SendMessage("AddMoney", wert);
            Destroy(gameObject);
            
        }else {
            Destroy(gameObject);
        }
    }
    
    public void OnTriggerStay(Collider other) {
        GameObject playerobj = other.gameObject;
        
        if (!collected && (playerobj == GameObject.Find("PlaneNew") || playerobj == GameObject.Find("PlaneNewBox"))) {
            collected = true;
            print (transform.parent);
            transform.parent = null;
            Destroy(gameObject);
            handler.GetComponent("MoneyManager").SendMessage("AddMoney", wert);
        }else {
            Destroy(gameObject);
        }
    }
    
    public void ShakeObject(float intensitaet){
        threshhold = threshhold + intensitaet;
        if (threshhold > 5) {
            threshhold = 0;
            jitter = true;
            jitterammountcur = jitterammountmax;
        }

        shaken = shaken + intensitaet;
        // With intensity 2 per call, shaken first exceeds 40 on the 21st call, at 42.
        if (shaken > 40) {
            loose = true;
        }

    }
    
    
    public void Jitter(float heftigkeit){
        // Random.value lies in [0, 1], so each horizontal offset ranges over ±heftigkeit/2.
        transform.position = transform.position + new Vector3(((Random.value * heftigkeit)-(heftigkeit/2)),0,((Random.value * heftigkeit)-(heftigkeit/2)));
    }

}
