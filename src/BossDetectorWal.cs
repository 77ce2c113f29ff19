using UnityEngine;

public class BossDetectorWal : MonoBehaviour {

	public GameObject police_car;
	public string detectionTag;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// A substring match, so any root tag containing detectionTag triggers it.
		if (other.transform.root.tag.Contains(detectionTag)) {
			police_car.SetActive (true);
			print(other.transform.root.name);
			// Destroying its own root means it triggers at most once.
			Destroy(transform.root.gameObject);
		}
	}
}
