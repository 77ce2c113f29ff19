using UnityEngine;

public class LookAt : MonoBehaviour {

	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// target must be assigned; the object turns to face it every frame.
		transform.LookAt (target.transform.position);
	}
}
