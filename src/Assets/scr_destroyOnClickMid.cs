/*
 * Destroys its own object when the middle mouse button is pressed while the pointer is over its
 * collider.
 */
using UnityEngine;

public class scr_destroyOnClickMid : MonoBehaviour {

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(2))
		{
			Destroy(gameObject);
		}
	}
}
