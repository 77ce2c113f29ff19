/*
 * Every 2 seconds after enable, either reveals the target once, destroying the dummy a second
 * later, or spawns a random civilian prefab at genPoint while fewer than maximumLenght objects are
 * tagged Civilian.
 */
using UnityEngine;

public class EnemyGenerator_lvl7 : MonoBehaviour {

	public GameObject[] civilian ;
	public GameObject target ;
	public GameObject dummyTarget;
	public int maximumLenght;
	public GameObject genPoint;

	bool isTargetGenerated;
	// Use this for initialization

	void OnEnable () {
		isTargetGenerated = false;
		InvokeRepeating ("CivilianGenerator", 2,2f);
	}
	// Update is called once per frame
	void Update () {

	
	}


	void CivilianGenerator () {
		GameObject[] totalNumber = GameObject.FindGameObjectsWithTag ("Civilian");

		// Range(4,7) gives 4, 5 or 6, so each tick reveals the target with a one-in-three chance
		// until it has.
		int randomValue = Random.Range (4,7);
		if ((randomValue == 5) && !(isTargetGenerated)) {
			target.SetActive (true);
			Invoke ("DeleteDummyNow", 1);
			isTargetGenerated = true;
		} else {

			if (totalNumber.Length < maximumLenght) {

				Instantiate (civilian [Random.Range (0, civilian.Length)], genPoint.transform.position, Quaternion.identity);
			} 
		}



	}

	void DeleteDummyNow () {
		Destroy (dummyTarget);
	}
}
