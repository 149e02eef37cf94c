/*
 * Coordinates six HUD rings. Each fixed step it hands nearby enemies to the three enemy rings
 * without duplicates. The F key in Update only sets a request flag; FixedUpdate then calls ShowAll
 * or FadeAll once per step until stepcounter runs out. Those methods set each ring's activated
 * flag, which starts or stops the ring scripts' own updates.
 */
using UnityEngine;

[System.Serializable]
public class HUDRingmanager : MonoBehaviour
{
    public GameObject EnemyRing1;
    public GameObject EnemyRing2;
    public GameObject EnemyRing3;
    public GameObject PenelopeRing;
    public GameObject HomeRing;
    public GameObject RaceRing;
    /// <summary>
    /// currentactivated is the settled state, while activating and deactivating mark a transition
    /// in progress. Update starts a transition only when both are false, so at most one runs at a
    /// time.
    /// </summary>
    public  bool currentactivated ;
    public  bool activating ;
    public  bool deactivating ;
    /// <summary>
    /// Shared by both transitions: 50 steps of 0.02 move alpha by exactly 1, and each transition
    /// resets it to 50 when it finishes.
    /// </summary>
    public int stepcounter ;
    public  bool radarlocked  = true;
    public HUDRingmanager ()
    {
        currentactivated = false ;
        activating = false ;
        deactivating = false ;
        stepcounter = 50 ;
    }

    // handing enemies within range to the free enemy rings
    public void FixedUpdate()
    {
        GameObject[] enemyshandler = null;
        enemyshandler = GameObject.FindGameObjectsWithTag("enemy");
        // Compared with squared distance, so this is a radius of about 173 units from the manager.
        // Each enemy ring releases targets beyond squared distance 25000 from itself.
        int distcalc = 30000;
        if(activating == true) 
        {
          ShowAll();
        }
        
        if(deactivating == true) 
        {
          FadeAll();
        }
        
        // Targets are handed out even while the rings are hidden. Within range, the first empty
        // ring takes the enemy, and later rings skip enemies already held by the rings before
        // them.
        if(EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy == null || EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy == null || EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy == null) {
	        for(int i = 0; i < enemyshandler.Length ; ++i)
	        
	            if ((enemyshandler[i].transform.position - transform.position).sqrMagnitude < distcalc) {
	                       if ( EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy == null) EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy = enemyshandler[i].transform;
	                       else if(EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy == null && enemyshandler[i].transform != EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy) EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy = enemyshandler[i].transform;
			                              else if (EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy == null && enemyshandler[i].transform != EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy && enemyshandler[i].transform != EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy ) EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy = enemyshandler[i].transform;
	                                     
	                    }
	   } 
	   // check if 2 rings pointing at the same target
	        if (EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy == EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy) EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy = null;
	        // Earlier rings win: a match clears the later ring, which can be refilled on the next
	        // step. Two empty rings also match and simply stay null.
	        if (EnemyRing1.GetComponent<HUDRingEnemy>().targetEnemy == EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy) EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy = null;
	        if (EnemyRing2.GetComponent<HUDRingEnemy>().targetEnemy == EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy) EnemyRing3.GetComponent<HUDRingEnemy>().targetEnemy = null;
    }
    
    // key input checking to toggle hud rings
    public void Update()
    {

        if(Input.GetKeyDown("f") && !(radarlocked))
        {
            MonoBehaviour.print("TOGGELING");
            // A press during a running transition is ignored. Both checks cannot fire on one
            // press, since the first sets deactivating.
            if(currentactivated == true && activating == false && deactivating == false) {
              deactivating = true;
              }
            
            if(!(currentactivated) &&  activating == false && deactivating == false ) {
              activating = true;
              }
        }
    }
    
    // fading out
    public void FadeAll()
    {
        // Deactivating first stops the rings' own fade-in and distance-based alpha, so each step
        // only the 0.02 reduction below lowers them.
        EnemyRing1.GetComponent<HUDRingEnemy>().activated = false;
        EnemyRing2.GetComponent<HUDRingEnemy>().activated = false;
        EnemyRing3.GetComponent<HUDRingEnemy>().activated = false;
        PenelopeRing.GetComponent<HUDRingPenelope>().activated = false;
        HomeRing.GetComponent<HUDRingHome>().activated = false;
        RaceRing.GetComponent<HUDRingRace>().activated = false;
        
        SetAlpha(EnemyRing1, EnemyRing1.renderer.material.color.a -0.02f);
        SetAlpha(EnemyRing2, EnemyRing2.renderer.material.color.a -0.02f);
        SetAlpha(EnemyRing3, EnemyRing3.renderer.material.color.a -0.02f);
        SetAlpha(PenelopeRing, PenelopeRing.renderer.material.color.a -0.02f);
        SetAlpha(HomeRing, HomeRing.renderer.material.color.a -0.02f);
        SetAlpha(RaceRing, RaceRing.renderer.material.color.a -0.02f);
        
        // After 50 calls a fully visible ring reaches alpha 0, and the hidden state is recorded.
        --stepcounter;
        if(stepcounter == 0){
            deactivating = false;
            stepcounter = 50;
            currentactivated = false;
        }
    }
    
    // fading in
     public void ShowAll()
    {
        // Set on every step of the fade-in. Enemy rings with a target also add their own 0.005 per
        // step on top.
        EnemyRing1.GetComponent<HUDRingEnemy>().activated = true;
        EnemyRing2.GetComponent<HUDRingEnemy>().activated = true;
        EnemyRing3.GetComponent<HUDRingEnemy>().activated = true;
        PenelopeRing.GetComponent<HUDRingPenelope>().activated = true;
        HomeRing.GetComponent<HUDRingHome>().activated = true;
        RaceRing.GetComponent<HUDRingRace>().activated = true;
        
        SetAlpha(EnemyRing1, EnemyRing1.renderer.material.color.a +0.02f);
        SetAlpha(EnemyRing2, EnemyRing2.renderer.material.color.a +0.02f);
        SetAlpha(EnemyRing3, EnemyRing3.renderer.material.color.a +0.02f);
        SetAlpha(PenelopeRing, PenelopeRing.renderer.material.color.a +0.02f);
        SetAlpha(HomeRing, HomeRing.renderer.material.color.a +0.02f);
        SetAlpha(RaceRing, RaceRing.renderer.material.color.a +0.02f);
        
        --stepcounter;
        // From alpha 0, 50 calls reach 1.0, and the shown state is recorded.
        if(stepcounter == 0){
            activating = false;
            stepcounter = 50;
            currentactivated = true;
        }
    }

    /// <summary>
    /// Color is a struct, so the copy is changed and then written back to the material.
    /// </summary>
    private static void SetAlpha(GameObject ring, float alpha)
    {
        Color ringColor = ring.renderer.material.color;
        ringColor.a = alpha;
        ring.renderer.material.color = ringColor;
    }
}
