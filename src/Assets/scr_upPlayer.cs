/*
 * Raises the shared numberOfPlayers by one, stopping at 5, which matches the five player prefabs
 * that generateWorld places.
 */
using UnityEngine;

public class scr_upPlayer : MonoBehaviour {
	private GameObject objGameController;
	
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
	}
	
	public void upPlayer () {
		if (objGameController.GetComponent<scr_gameStats>().numberOfPlayers != 5){
			objGameController.GetComponent<scr_gameStats>().numberOfPlayers += 1;
		}
	}
}
