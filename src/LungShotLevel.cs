/*
 * On enable, sets LevelHandler.modeType to LungShotMode and spawns one randomly chosen animal,
 * unrotated, at a random point tagged LungShot, taken from arr[0] of the four shuffled indices.
 */
using UnityEngine;

public class LungShotLevel : MonoBehaviour {
    public GameObject[] animals;
    GameObject[] allPos;
    int[] arr;
	// Use this for initialization
    void OnEnable()
    {
        LevelHandler.modeType = LevelHandler.ModesName.LungShotMode;
        allPos = GameObject.FindGameObjectsWithTag("LungShot");
        arr = new int[4];
        AssignValuesInArray(4);
        CreateAnimals(1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void CreateAnimals(int currLevel)
    {

        Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[0]].transform.position, Quaternion.identity);

    }
    void AssignValuesInArray(int levelNumber)
    {

        int randomValue;
        int k = 0;
        for (; k < levelNumber; )
        {

            // Unfilled slots still hold 0, so a 0 is always redrawn and arr becomes an ordering of
            // 1 to 4; at least five LungShot points must exist.
            randomValue = Random.Range(0, 5);
            bool isRepeated = false;
            for (int kk = 0; kk < levelNumber; kk++)
            {

                if (arr[kk] == randomValue)
                {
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
