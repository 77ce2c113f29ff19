/*
 * Drives the object forward at steady speed while the root is tagged rootTag, and shrinks runSpeed
 * to zero after the tag changes; stopTime seconds after each enable, StopTheCar sets runSpeed to
 * zero whatever the tag.
 */
using UnityEngine;

public class CarAILvl2 : MonoBehaviour {

	public string rootTag;
	public float runSpeed ;
	private bool gameOver ;
	public float stopTime;

	public float GameOverTimer;

	private GameObject lvlHandler;
	private ScoreScript scoreObj;
	// Use this for initialization
	void OnEnable () {

		Invoke ("StopTheCar", stopTime);
		lvlHandler = GameObject.Find ("LevelHandler");
		// Needs an object named LevelHandler with a ScoreScript at enable time.
		scoreObj = lvlHandler.GetComponent <ScoreScript>();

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
				runSpeed = (runSpeed - 0.1f) * Time.deltaTime;
				if (runSpeed <= 0) {
					runSpeed = 0f;

				}
			}

		}
	}

	void StopTheCar () {
		runSpeed = 0;
	}
}
