using UnityEngine;

public class Rotacion : MonoBehaviour {
	
	public Vector3 targetPosition;
	private Quaternion targetRot;
	public float velocidad;
	
	// Use this for initialization
	void Start () {
		// Turns velocidad degrees per frame, so the speed depends on frame rate: 2 at 60 fps is
		// 120 degrees a second.
		this.targetRot = Quaternion.Euler(0, velocidad, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Rotating the vector itself makes the object orbit the world origin about the Y axis.
		targetPosition = this.targetRot * targetPosition;
		this.transform.position = this.targetPosition;
		this.transform.Rotate(0, 1, 0);
		Debug.Log(this.transform.rotation);
	}
}
