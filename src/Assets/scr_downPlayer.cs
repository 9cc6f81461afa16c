/*
 * Lowers the shared numberOfPlayers in scr_gameStats by one, stopping at 1. Start must have found
 * obj_gameController before downPlayer is called.
 */
using UnityEngine;

public class scr_downPlayer : MonoBehaviour {
	private GameObject objGameController;
	
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
	}
	
	public void downPlayer () {
		if (objGameController.GetComponent<scr_gameStats>().numberOfPlayers != 1){
			objGameController.GetComponent<scr_gameStats>().numberOfPlayers -= 1;
		}
	}
}
