/*
 * Lowers the shared dungeonLevel in scr_gameStats by one, stopping at 1. Start must have found
 * obj_gameController before downLvl is called.
 */
using UnityEngine;

public class scr_downLvl : MonoBehaviour {
	private GameObject objGameController;
	
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
	}
	
	public void downLvl () {
		if (objGameController.GetComponent<scr_gameStats>().dungeonLevel != 1){
			objGameController.GetComponent<scr_gameStats>().dungeonLevel -= 1;
		}
	}
}
