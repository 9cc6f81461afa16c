using UnityEngine;
using UnityEngine.UI;

public class scr_txtPlayer : MonoBehaviour {
	private GameObject objGameController;

	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame so the label follows the player buttons.
		GetComponent<Text> ().text = objGameController.GetComponent<scr_gameStats> ().numberOfPlayers.ToString();
	}
}
