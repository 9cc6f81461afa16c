/*
 * Destroys its own object when the right mouse button is pressed while the pointer is over its
 * collider.
 */
using UnityEngine;

public class scr_destroyOnClickR : MonoBehaviour {

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(1))
		{
			Destroy(gameObject);
		}
	}
}
