/*
 * On enable, picks five distinct spawn points among objects tagged genPos and places three tirano
 * and two bronto instances there, each using its point's position and rotation.
 * AssignValuesInArray must fill arr before CreateAnimals reads it. The scene needs at least eight
 * genPos objects, since the chosen indices reach 7.
 */
using UnityEngine;

public class DinosaurSpawnLevel : MonoBehaviour {
    Color n_Col;
    public GameObject tirano;
    public GameObject bronto;
    GameObject[] allPos;
    int[] arr;
	void Start ()
    {
	
	}
    void OnEnable()
    {
        allPos = GameObject.FindGameObjectsWithTag("genPos");
        arr = new int[5];
        AssignValuesInArray(5);
        CreateAnimals(5);
    }
	void Update ()
    {
	
	}
    void CreateAnimals(int currLevel)
    {

        Instantiate(tirano, allPos[arr[0]].transform.position, allPos[arr[0]].transform.rotation);
        Instantiate(bronto, allPos[arr[1]].transform.position, allPos[arr[1]].transform.rotation);
        Instantiate(tirano, allPos[arr[2]].transform.position, allPos[arr[2]].transform.rotation);
        Instantiate(tirano, allPos[arr[3]].transform.position, allPos[arr[3]].transform.rotation);
        Instantiate(bronto, allPos[arr[4]].transform.position, allPos[arr[4]].transform.rotation);
    }
    void AssignValuesInArray(int levelNumber)
    {

        int randomValue;
        int k = 0;
        for (; k < levelNumber; )
        {

            // The int Range excludes 8. Slots not yet filled still hold 0, so a draw of 0 always
            // counts as repeated and the five indices come from 1 to 7.
            randomValue = Random.Range(0, 8);
            bool isRepeated = false;
            for (int kk = 0; kk < levelNumber; kk++)
            {

                if (arr[kk] == randomValue)
                {
                    print("same");
                    isRepeated = true;
                    break;

                }

            }
            if (isRepeated)
            {
                continue;
            }
            arr[k] = randomValue;
            k++;
        }



    }
}
