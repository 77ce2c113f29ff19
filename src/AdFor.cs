using UnityEngine;

/// <summary>
/// Pushes its Rigidbody once each time it is enabled; a Rigidbody on this object is required.
/// </summary>
public class AdFor : MonoBehaviour {
	Rigidbody rigid;

	public Vector3 directions;
	public float power;

	// Use this for initialization
	void OnEnable () {
		rigid = GetComponent<Rigidbody> ();
		// Scaling by deltaTime makes the push depend on the frame time of the enabling frame.
		rigid.AddForce (directions * power * Time.deltaTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
