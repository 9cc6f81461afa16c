/*
 * Rolls once at start to place either an enemy or a chest on this slab's rounded position, with
 * the enemy chance raised by one point per dungeon level.
 */
using UnityEngine;

public class scr_roomSlab : MonoBehaviour {
	private GameObject objGameController;
	private int lvl;
	public float chestProbability;
	public float enemyProbability;
	public GameObject obj_chest;
	public GameObject obj_enemy;
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find("obj_gameController");
		lvl = objGameController.GetComponent<scr_gameStats> ().dungeonLevel;
		enemyProbability += lvl;
		// luck runs from 0 to 99. With enemyProbability 10 (11 at level 1) and chestProbability 5,
		// rolls 0 to 11 give an enemy, 12 to 16 give a chest, and the rest give nothing.
		int luck = Random.Range (0, 100);
		if (luck <= enemyProbability) {
			Instantiate (obj_enemy, new Vector3 (Mathf.RoundToInt (transform.position.x), Mathf.RoundToInt (transform.position.y), 0.0f), Quaternion.Euler (90f, 0f, 0f));
		}else if (luck > enemyProbability && luck <= enemyProbability+chestProbability){
			Instantiate (obj_chest, new Vector3 (Mathf.RoundToInt (transform.position.x), Mathf.RoundToInt (transform.position.y), 0.0f), Quaternion.identity);
		}else if (luck > enemyProbability+chestProbability && luck <= 100){
			
		}else{
			Debug.Log("Something wrong here");
		}
	}
}
