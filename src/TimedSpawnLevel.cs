/*
 * At scene start, spawns two random animals at two of five distinct walkPos points, then calls
 * GenAnimal every second. GenAnimal tops up the field while fewer than two objects tagged Dino
 * exist, capped at two extra spawns for the whole scene, each placed at a random one of the five
 * chosen points.
 */
using UnityEngine;

public class TimedSpawnLevel : MonoBehaviour 
{
    public GameObject[] animals;
    GameObject[] allPos;
    int[] arr;
    int totalAnimalGenerated;
	void Start ()
    {
        totalAnimalGenerated = 0;
        allPos = GameObject.FindGameObjectsWithTag("walkPos");
        arr = new int[5];
        AssignValuesInArray(5);
        CreateAnimals(5);
        InvokeRepeating("GenAnimal", 1f, 1f);
	}
    void Update()
    {
    }

    void CreateAnimals(int currLevel)
    {

        Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[0]].transform.position, Quaternion.identity);
        Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[1]].transform.position, Quaternion.identity);

    }
    void AssignValuesInArray(int levelNumber)
    {

        int randomValue;
        int k = 0;
        for (; k < levelNumber; )
        {

            // Unfilled slots hold 0, so 0 is always redrawn; indices fall in 1 to 8, and nine
            // walkPos points are needed.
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

    void GenAnimal()
    {
       
                GameObject[] dino = GameObject.FindGameObjectsWithTag("Dino");
                // With no Dino objects left, the next two ticks each spawn one. From then on
                // totalAnimalGenerated is 2 and ticks only print the count.
                if (dino.Length < 2 && totalAnimalGenerated < 2)
                {
                        totalAnimalGenerated++;
                        Instantiate(animals[Random.Range(0, animals.Length)], allPos[arr[Random.Range(0, arr.Length)]].transform.position, Quaternion.identity);
                 
                }
                else if(totalAnimalGenerated>=2)
                {


                    print(dino.Length);
                   
                }
           
            
    }
}
