/*
 * A money pickup that can be shaken loose and drawn to a collector. Repeated ShakeObject calls
 * build up two totals. Each time threshhold passes 5, the object jitters briefly. Once shaken
 * passes 40, it leaves its parent and moves each physics step toward currentSucker. Touching
 * PlaneNew or PlaneNewBox sends AddMoney with wert to MoneyManager, and any trigger contact
 * destroys it.
 */
using UnityEngine;


public class Powerupscript : MonoBehaviour {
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
    public int wert = 40;
    public int neuererwert = 80;
    public Vector3 planedirection;
    public bool collected = false;

    public void Start() {
        mainplane = GameObject.Find("PlaneNew");
        handler = GameObject.Find("MoneyManager");
        // wert is always replaced here by neuererwert, which is 80 by default.
        wert = neuererwert;
        
    }

    public void FixedUpdate() {
        if (loose == true){
            powerlevel = 1.5f;    
            if (transform.parent != null){
                transform.parent = null;
            }
            // planedirection points from the collector to the pickup, so subtracting it moves the
            // pickup toward the collector at 1/1.5 ≈ 0.67 units per step; currentSucker must be
            // set once loose is true.
            planedirection =  transform.position - currentSucker.transform.position;
            transform.position = transform.position - (planedirection.normalized / powerlevel);
            jitter = false;
        }
        // The jitter size starts at jitterammountmax and drops by 0.01 per step, so 0.25 lasts
        // about 25 steps.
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

        // Only these two objects pay out; the else branch destroys the pickup on contact with
        // anything else.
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
        // With an intensity of 2 per call, threshhold goes 2, 4, 6, then drops to 0 and starts a
        // jitter; shaken passes 40 on the 21st call.
        threshhold = threshhold + intensitaet;
        if (threshhold > 5) {
            threshhold = 0;
            jitter = true;
            jitterammountcur = jitterammountmax;
        }

        shaken = shaken + intensitaet;
        if (shaken > 40) {
            loose = true;
        }

    }
    
    
    public void Jitter(float heftigkeit){
        // Random.value lies in [0, 1], so x and z each shift by up to ±heftigkeit/2, which is
        // ±0.125 at 0.25.
        transform.position = transform.position + new Vector3(((Random.value * heftigkeit)-(heftigkeit/2)),0,((Random.value * heftigkeit)-(heftigkeit/2)));
    }

}
