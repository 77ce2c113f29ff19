using UnityEngine;

public class TireRotate : MonoBehaviour {
	public Vector3 RotationVelocity =new Vector3 (-3, 0, 0);


	/// <summary>
	/// Static, so setting it false stops every tire.
	/// </summary>
	public static bool isTireRotate;
	public float speed ;
	// Use this for initialization
	void Start () {
		isTireRotate = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (isTireRotate) {
			transform.Rotate (RotationVelocity * speed * Time.deltaTime );

		}
	}
}
