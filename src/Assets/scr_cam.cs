/*
 * Moves and zooms the main camera every frame from keyboard and scroll-wheel input. It also sets
 * the background colour from the playing flag of the scr_gameStats on the object named
 * obj_gameController. The pan limits WorldSizeX and WorldSizeY are written by
 * scr_gameStats.generateWorld, so the camera only has real bounds once a world has been generated.
 */
using UnityEngine;

public class scr_cam : MonoBehaviour {
	public float lateralVelocity;
	public float upDownBelocity;
	public float maxCamSize;
	public float minCamSize;
	[HideInInspector]
	public int WorldSizeX;
	[HideInInspector]
	public int WorldSizeY;
	public Color colorMenuBg;
	public Color colorGameBg;
	// Use this for initialization
	void Start () {
		Camera.main.backgroundColor = colorMenuBg;
	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.Find ("obj_gameController").GetComponent<scr_gameStats>().playing) {
			Camera.main.backgroundColor = colorGameBg;
			}
			else{
			Camera.main.backgroundColor = colorMenuBg;
			}
		
		float scrollWheel = Input.GetAxis ("Mouse ScrollWheel");
		
		// Each limit is tested before the step, so one step can pass it: with size 9.5, max 10 and
		// a step of 1, pressing E gives 10.5 and then zooming out stops.
		if(Camera.main.orthographicSize < maxCamSize){
			if(Input.GetKey (KeyCode.E) || scrollWheel < 0.0f){
				Camera.main.orthographicSize = Camera.main.orthographicSize + upDownBelocity;
			}
		}
		if(Camera.main.orthographicSize > minCamSize){
			if(Input.GetKey (KeyCode.Q) || scrollWheel > 0.0f){
				Camera.main.orthographicSize = Camera.main.orthographicSize - upDownBelocity;
			}
		}
		// The lower bound on each axis is 0, the grid origin. As with zoom, the bound is checked
		// before moving, so the camera can end up to one lateralVelocity outside the range.
		if(transform.position.x > 0.0f){
			if(Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow)){
				transform.position = transform.position - new Vector3( lateralVelocity,0.0f,0.0f);
			}
		}
		if(transform.position.y > 0.0f){
			if(Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.DownArrow)){
				transform.position = transform.position - new Vector3(0.0f,lateralVelocity,0.0f);
			}
		}
		if(transform.position.x < WorldSizeX){
			if(Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow)){
				transform.position = transform.position + new Vector3(lateralVelocity,0.0f,0.0f);
			}
		}
		if(transform.position.y < WorldSizeY){
			if(Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow)){
				transform.position = transform.position + new Vector3(0.0f,lateralVelocity,0.0f);
			}
		}
	}
}
