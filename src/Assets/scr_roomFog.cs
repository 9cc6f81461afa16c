/*
 * Clears fog when the middle mouse button is pressed over it, spreads the clearing to neighbouring
 * fog, and opens nearby doors. delFog retags itself W2col before probing, so neighbours that call
 * back into it no longer see it as W2, which stops the spread from looping. It then probes four
 * spheres at its diagonals, calls delFog on each W2 hit, sets doorOpen on each WD hit's scr_door,
 * and destroys itself.
 */
using UnityEngine;

public class scr_roomFog : MonoBehaviour {
	private bool del;
	void OnMouseOver () {
		if(Input.GetMouseButtonDown(2))
		{
			delFog ();
		}
	
	}
	
	public void delFog(){
		transform.GetComponent<Collider> ().isTrigger = false;
		tag = "W2col";
		if(!transform.GetComponent<Collider> ().isTrigger){
				
				
			// Each sphere has radius 1.51 and is centred one unit away on the diagonal. Together
			// the four reach the centres of every whole-number cell within two units on each axis.
			Collider[] hitColliders1 = Physics.OverlapSphere (new Vector3 (transform.position.x-1, transform.position.y+1, 0.0f), 1.51f);
			Collider[] hitColliders2 = Physics.OverlapSphere (new Vector3 (transform.position.x-1, transform.position.y-1, 0.0f), 1.51f);
			Collider[] hitColliders3 = Physics.OverlapSphere (new Vector3 (transform.position.x+1, transform.position.y+1, 0.0f), 1.51f);
			Collider[] hitColliders4 = Physics.OverlapSphere (new Vector3 (transform.position.x+1, transform.position.y-1, 0.0f), 1.51f);
			// Tags are read when each hit is checked, so fog already cleared earlier in these
			// loops now carries W2col and is skipped.
			foreach (Collider objHit in hitColliders1){
				if(objHit.tag == "WD"){
					objHit.GetComponent<scr_door>().doorOpen = true;				
		
				}
				if(objHit.tag == "W2"){
					objHit.GetComponent<scr_roomFog>().delFog ();
					Debug.Log("FogDetected");
				}
				
			}
			foreach (Collider objHit in hitColliders2){
				if(objHit.tag == "WD"){
					objHit.GetComponent<scr_door>().doorOpen = true;				
					
				}
				if(objHit.tag == "W2"){
					objHit.GetComponent<scr_roomFog>().delFog ();
					Debug.Log("FogDetected");
				}
				
			}
			foreach (Collider objHit in hitColliders3){
				if(objHit.tag == "WD"){
					objHit.GetComponent<scr_door>().doorOpen = true;				
					
				}
				if(objHit.tag == "W2"){
					objHit.GetComponent<scr_roomFog>().delFog ();
					Debug.Log("FogDetected");
				}
				
			}
			foreach (Collider objHit in hitColliders4){
				if(objHit.tag == "WD"){
					objHit.GetComponent<scr_door>().doorOpen = true;				
					
				}
				if(objHit.tag == "W2"){
					objHit.GetComponent<scr_roomFog>().delFog ();
					Debug.Log("FogDetected");
				}
				
			}
			Destroy (gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		if (del){
			Destroy(gameObject);
		}
	}
}
