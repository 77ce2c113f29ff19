/*
 * On enable, sets LevelHandler.modeType to LungShotMode and spawns one randomly chosen animal,
 * unrotated, at a random point tagged LungShot. It then turns fog on, sets fixed ambient and fog
 * colours, and picks a random skybox from allSkyBox, which must not be empty.
 */
using UnityEngine;
public class FoggyLungShotLevel : MonoBehaviour {

    Color n_Col;
    public Material[] allSkyBox;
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

        n_Col = new Color32(163, 38, 38, 255);
        RenderSettings.ambientLight = n_Col;
        RenderSettings.fog = true;
        RenderSettings.skybox = allSkyBox[Random.Range(0, allSkyBox.Length)];
        RenderSettings.fogColor = new Color32(1, 2, 2, 255);
    }


    void Update()
    {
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

            // The exclusive bound gives 0 to 4. Unfilled slots hold 0, so 0 is always redrawn and
            // arr ends as an ordering of 1 to 4, which needs at least five LungShot points.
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
