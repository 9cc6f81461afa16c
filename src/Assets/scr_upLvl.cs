/*
 * Raises the shared dungeonLevel by one, stopping at 250. Start must have found obj_gameController
 * before upLvl is called.
 */
using UnityEngine;

public class scr_upLvl : MonoBehaviour {
	private GameObject objGameController;
	
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
	}
	
	public void upLvl () {
		if (objGameController.GetComponent<scr_gameStats>().dungeonLevel != 250){
			objGameController.GetComponent<scr_gameStats>().dungeonLevel += 1;
		}
	}
}
