using UnityEngine;

public class Mode11 : MonoBehaviour {

	Transform[] allNodes;
	public int noOfCivilianNeedToGenerate;
	public GameObject civilian;
	// Use this for initialization
	void Start () {
		// The result includes this transform at index 0, so spawning starts at i + 1 and the count
		// must not exceed the number of children.
		allNodes = GetComponentsInChildren<Transform> ();
		GenerateIdleCivilian ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void GenerateIdleCivilian()
	{
		for (int i = 0; i < noOfCivilianNeedToGenerate; i++) {
				Instantiate(civilian,allNodes[i +1].transform.position, Quaternion.identity);						}
	}
}
