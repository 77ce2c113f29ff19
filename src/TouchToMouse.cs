/*
 * Turns each touch that begins over a collider, found by a raycast from the main camera, into an
 * OnMouseDown message.
 */
using UnityEngine;

public class TouchToMouse : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		foreach(Touch hit in Input.touches){
			Ray ray = Camera.main.ScreenPointToRay(hit.position);
			RaycastHit Hit;
			if (Physics.Raycast (ray, out Hit)) {
				if (hit.phase == TouchPhase.Began) {
					Hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
		}   
	}
}
