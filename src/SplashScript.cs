/*
 * Keeps the screen awake and loads in the background the scene that lies levelNumberNeedToLoad
 * indices after the current one, showing progress as a percentage and a fill bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class  SplashScript: MonoBehaviour 
{
    public Image filler;
    public Text percentageLabel;
    private float value;
    public static bool isMenuShown = false;

    int levelNumberNeedToLoad;
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        levelNumberNeedToLoad = PlayerPrefs.GetInt("SelectedSceneNumber");
        print(levelNumberNeedToLoad);
    }
   
    
	void Start () {
       if (isMenuShown)
        {
        }
       else
       {
           // Unless isMenuShown is set, the stored SelectedSceneNumber is ignored and the next
           // scene index is loaded.
           levelNumberNeedToLoad = 1;
       }
        
        value = 0.0f;
        StartCoroutine(LoadLevel1());
	}
	
	void Update () 
    {
       
	}

    IEnumerator LoadLevel1()
    {
        AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel+ levelNumberNeedToLoad);
        while (!async.isDone)
        {
            // progress runs from 0 to 1 and is truncated after scaling, so 0.457 shows as 45.
            percentageLabel.text = "" + (int)(async.progress * 100f);
            filler.fillAmount = async.progress;
            yield return 0;
        }
      
    }
}
