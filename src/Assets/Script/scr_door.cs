/*
 * Every frame while doorOpen is true, sets this object's material color to openColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_door : MonoBehaviour
{

	public Color openColor;

	[HideInInspector] public bool doorOpen;

	void Update ()
	{
		if (doorOpen) {
			// The color stays at openColor even if doorOpen is later set back to false.
			gameObject.GetComponent<Renderer> ().material.color = openColor;
		}
	}
}
