/*
 * Builds a 5 by 5 room centred on its own rounded position, then destroys itself, so it lives only
 * until the end of its first frame. Every cell gets a slab, and the centre cell also gets a fog
 * piece and a floor piece. The position is rounded to whole units so the pieces line up with the
 * integer grid that generateWorld uses.
 */
using UnityEngine;

public class scr_room : MonoBehaviour {

	//Prefabs
	public GameObject obj_roomSlab;
	public GameObject obj_roomFog;
	public GameObject obj_roomFloor;
	
	//Posición 
	private int tpx;
	private int tpy;
	// Use this for initialization
	void Start () {
	//Creamos las baldosas
	
	tpx = Mathf.RoundToInt (transform.position.x);
	tpy = Mathf.RoundToInt (transform.position.y);
	//Suelo
	Instantiate (obj_roomSlab, new Vector3 (tpx-2, tpy-2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx-1, tpy-2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx, tpy-2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+1, tpy-2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+2, tpy-2, 0.0f), Quaternion.identity);
	
	Instantiate (obj_roomSlab, new Vector3 (tpx-2, tpy-1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx-1, tpy-1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx, tpy-1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+1, tpy-1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+2, tpy-1, 0.0f), Quaternion.identity);
	
	Instantiate (obj_roomSlab, new Vector3 (tpx-2, tpy, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx-1, tpy, 0.0f), Quaternion.identity);
	// The centre cell ends up holding three objects: this slab, the fog and the floor.
	Instantiate (obj_roomSlab, new Vector3 (tpx, tpy, 0.0f), Quaternion.identity);
	//respawn
	Instantiate (obj_roomFog, new Vector3 (tpx, tpy, 0.0f), Quaternion.identity);
	Instantiate (obj_roomFloor, new Vector3 (tpx, tpy, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+1, tpy, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+2, tpy, 0.0f), Quaternion.identity);
	
	Instantiate (obj_roomSlab, new Vector3 (tpx-2, tpy+1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx-1, tpy+1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx, tpy+1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+1, tpy+1, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+2, tpy+1, 0.0f), Quaternion.identity);
	
	Instantiate (obj_roomSlab, new Vector3 (tpx-2, tpy+2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx-1, tpy+2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx, tpy+2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+1, tpy+2, 0.0f), Quaternion.identity);
	Instantiate (obj_roomSlab, new Vector3 (tpx+2, tpy+2, 0.0f), Quaternion.identity);
	
	// The created pieces have no parent, so they remain after this object is destroyed.
	Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
