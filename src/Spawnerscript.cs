/*
 * Spawns one enemytype1 copy at this trigger's position while the player plane stays inside it.
 * The plane must be far enough away, and a countdown that ticks down each fixed step must have run
 * out.
 */
using UnityEngine;

[System.Serializable]
public class Spawnerscript : MonoBehaviour
{

	public GameObject enemytype1 = null;
	public GameObject playerOne = null;
		
	public int spawncounter = 0;
	public int spawnmax = 400;

	public void Awake() {
    	playerOne = GameObject.Find("PlaneNew");
	}

	public void FixedUpdate() {
		spawncounter -= 1;
		}

	public void OnTriggerStay(Collider other) {
		if(spawncounter <= 0 && other.gameObject == playerOne ) {
			// 8000 is a squared distance, so the plane must be about 89.4 units away. After a
			// spawn, the next one waits spawnmax (400) more fixed steps.
			if((playerOne.transform.position - transform.position).sqrMagnitude > 8000) {
				Object.Instantiate( enemytype1, transform.position, Quaternion.identity );
				spawncounter = spawnmax;
			}
		}
	}
}
