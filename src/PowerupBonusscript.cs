/*
 * A bonus pickup that circles slowly and flashes between two textures. When the PlaneNew object
 * touches it, it sends AddBonus with wert to the MoneyManager object and destroys itself.
 */
using UnityEngine;


public class PowerupBonusscript : MonoBehaviour {
    public GameObject mainplane;
    public GameObject handler;
    public int wert = 1;
    public int counter = 0;
    public Texture2D Textur1;
    public Texture2D Textur2;
    public bool collected = false;



    public void Start() {
      
        mainplane = GameObject.Find("PlaneNew");
        handler = GameObject.Find("MoneyManager");
      
    }

    public void FixedUpdate() {
        counter++;
        // Turning 0.2 degrees and then moving 0.3 units along the turned local -z each step traces
        // a circle of 1800 steps, about 540 units around.
        transform.Rotate(0, 0.2f, 0);
        transform.Translate(0, 0, -0.3f);

        // Textur1 shows at step 10 and Textur2 at step 20, then the count restarts, giving a
        // 20-step flash cycle.
        if (counter == 10){
            renderer.material.mainTexture = Textur1;
        }
        if (counter == 20){
            renderer.material.mainTexture = Textur2;
            counter = 0;
        }
    }



    public void OnTriggerEnter(Collider other) {
        GameObject playerobj = other.gameObject;

        // collected stops a second payment, since Destroy takes effect only after the current
        // update and both Enter and Stay can fire before then.
        if (!collected && playerobj == GameObject.Find("PlaneNew")) {
            collected = true;
            Destroy(gameObject);
            handler.GetComponent("MoneyManager").SendMessage("AddBonus", wert);
        }
    }
    
    public void OnTriggerStay(Collider other) {
        GameObject playerobj = other.gameObject;
        
        if (!collected && playerobj == GameObject.Find("PlaneNew")) {
            collected = true;
            Destroy(gameObject);
            handler.GetComponent("MoneyManager").SendMessage("AddBonus", wert);
        }
    }
}
