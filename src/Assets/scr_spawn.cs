using UnityEngine;

public class scr_spawn : MonoBehaviour {
	private GameObject cam;
	// Use this for initialization
	void Start () {
		cam = GameObject.Find ("obj_mainCam");
		// Centres the camera on the spawn point. z -10 keeps it in front of tiles placed at z 0.
		cam.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
