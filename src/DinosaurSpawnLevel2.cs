/*
 * On enable, shows both brontos and places eight dinosaur prefabs at distinct, randomly chosen
 * genPos spawn points: it shuffles indices first, then instantiates at them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DinosaurSpawnLevel2 : MonoBehaviour {
	Color n_Col;
	public GameObject tirano,trianoWalk;
	public GameObject bronto1,bronto2;
	GameObject[] allPos;
	int[] arr;

	void Start () 
	{
	}
	
	void OnEnable(){
		bronto1.SetActive(true);
		bronto2.SetActive(true);
		allPos = GameObject.FindGameObjectsWithTag ("genPos");
		arr = new int [8];
		AssignValuesInArray (8);
		CreateAnimals (8);
	}

	void Update () 
	{
	}

	/// <summary>
	/// The parameter is not read; slots 0, 1, 4, 6 and 7 get tirano and slots 2, 3 and 5 get
	/// trianoWalk.
	/// </summary>
	void CreateAnimals(int currLevel){
		Instantiate (tirano,allPos[arr[0]].transform.position, allPos[arr[0]].transform.rotation);
		Instantiate (tirano,allPos[arr[1]].transform.position, allPos[arr[1]].transform.rotation);
		Instantiate (trianoWalk,allPos[arr[2]].transform.position, allPos[arr[2]].transform.rotation);
		Instantiate (trianoWalk,allPos[arr[3]].transform.position, allPos[arr[3]].transform.rotation);
		Instantiate (tirano,allPos[arr[4]].transform.position, allPos[arr[4]].transform.rotation);
		Instantiate (trianoWalk,allPos[arr[5]].transform.position, allPos[arr[5]].transform.rotation);
		Instantiate (tirano,allPos[arr[6]].transform.position, allPos[arr[6]].transform.rotation);
		Instantiate (tirano,allPos[arr[7]].transform.position, allPos[arr[7]].transform.rotation);
	}

	void AssignValuesInArray(int levelNumber){
		int rndNumber ;

		// Rejection sampling: i only advances on an unused draw. Because arr starts as zeros, a
		// draw of 0 always counts as used, so the slots end up holding 1 to 8 in random order, and
		// allPos needs at least nine entries.
		for (int i=0; i < levelNumber; ) {
			rndNumber = Random.Range (0,9);
			bool isUsed = false;
			for (int j=0; j < levelNumber; j++) {
				if (arr [j] == rndNumber) {
					print ("same");
					isUsed = true;
					break;
				}
			}
			if (!isUsed) {
				arr[i] = rndNumber;
				i++;
			}
		}
	}
}
