/*
 * Destroys its own object when the left mouse button is pressed while the pointer is over its
 * collider.
 */
using UnityEngine;

public class scr_destroyOnClickL : MonoBehaviour {

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0))
		{
			Destroy(gameObject);
		}
	}
}
