/*
 * At scene start, chooses five distinct points among objects tagged walkPos and spawns two
 * randomly chosen animals, unrotated, at the first two of them.
 */
using UnityEngine;

public class SpawnLevelOne : MonoBehaviour 
{
    public GameObject[] animals;
    GameObject[] allPos;
    int[] arr;
	void Start ()
    {
        allPos = GameObject.FindGameObjectsWithTag("walkPos");
        arr = new int[5];
        AssignValuesInArray(5);
        CreateAnimals(5);
	}
    void Update()
    {
    }

    void CreateAnimals(int currLevel)
    {
        
            // Each call draws its own prefab, so both spawns may be the same animal.
            Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[0]].transform.position, Quaternion.identity);
            Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[1]].transform.position, Quaternion.identity);
        
    }
    void AssignValuesInArray(int levelNumber)
    {
       
            int randomValue;
            int k = 0;
            for (; k < levelNumber; )
            {

                // Range(0, 9) yields 0 to 8. Unfilled slots hold 0, so 0 is always redrawn and the
                // indices come from 1 to 8, which needs at least nine walkPos objects.
                randomValue = Random.Range(0, 9);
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
