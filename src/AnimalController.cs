/*
 * Moves the object forward at runSpeed each frame; the speed holds while the root is tagged
 * rootTag, and after the tag changes it shrinks every frame until clamped at zero.
 */
using UnityEngine;

public class AnimalController : MonoBehaviour {
	public string rootTag;
	public float runSpeed ;
	private bool gameOver ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.root.tag == rootTag) {

			transform.Translate (Vector3.forward * runSpeed * Time.deltaTime);
		} else {

			transform.Translate (Vector3.forward * runSpeed * Time.deltaTime);

			if (runSpeed < 0) {
				runSpeed = (runSpeed + 0.1f) * Time.deltaTime;
				if (runSpeed >= 0) {
					runSpeed = 0f;
				}
			} else {
				// At 60 fps a speed of 6 becomes (6 - 0.1) / 60 ≈ 0.098 in one frame.
				runSpeed = (runSpeed - 0.1f) * Time.deltaTime;
				if (runSpeed <= 0) {
					runSpeed = 0f;

				}
			}

		}
	}
}
