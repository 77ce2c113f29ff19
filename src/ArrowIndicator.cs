using UnityEngine;

/// <summary>
/// Bobs along temp, reversing direction every timerr seconds.
/// </summary>
public class ArrowIndicator : MonoBehaviour {
	public Vector3 temp ;
	bool isChange ;
	public float timerr = 1f;


	// Use this for initialization
	void Start () {
		isChange = false ;
		// timerr is read only here, so later changes have no effect.
		InvokeRepeating ("ChangeBool" , timerr, timerr);
	}
	
	// Update is called once per frame
	void Update () {
		if (isChange) {
			transform.position += temp * Time.deltaTime;
		} else {
			transform.position -= temp * Time.deltaTime;
		}
	}

	void ChangeBool () {
		isChange = !isChange ;
	}
}
