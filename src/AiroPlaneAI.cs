using UnityEngine;

/// <summary>
/// Flies to destination1, then glides toward destination2 while slowing, then hands control to
/// another script.
/// </summary>
public class AiroPlaneAI : MonoBehaviour {
	public float movingSpeed;
	public Transform destination1;
	public Transform destination2;
	bool isReachedAtFirstPos;

	public string scriptToEnable;
	public string thisScript;
	public float timeToWait;

	// Use this for initialization
	void Start () {
		isReachedAtFirstPos = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isReachedAtFirstPos) {
			float distance = Vector3.Distance (transform.position, destination1.position);
			// Arrival is within 1 unit, since MoveTowards may never land exactly on the point.
			if (distance > 1) {
				transform.position = Vector3.MoveTowards (transform.position, destination1.position, movingSpeed * Time.deltaTime);
			} else {
				isReachedAtFirstPos = true;
				// Halving happens once, on the frame of arrival.
				movingSpeed = movingSpeed / 2;

			}
		} else if (isReachedAtFirstPos) {
			// Speed drops by 10 per second down to zero, so the plane never backs away from
			// destination2.
			movingSpeed = Mathf.Max (movingSpeed - 10 * Time.deltaTime, 0f);
			transform.position = Vector3.MoveTowards (transform.position, destination2.position, movingSpeed * Time.deltaTime);

			float distance2 = Vector3.Distance (transform.position, destination2.position);
			if (distance2 <= 1) {
				timeToWait -= Time.deltaTime;
				// Waits timeToWait seconds at destination2 before swapping scripts; both names
				// must match components on this object.
				if (timeToWait <= 0) {
					(GetComponent (scriptToEnable) as MonoBehaviour).enabled = true;
					(GetComponent (thisScript) as MonoBehaviour).enabled = false;

				}
			}
		
		}
	}
}
