/*
 * Judges a mission's outcome and runs what follows. Five seconds after Start it polls every half
 * second, comparing totalNumberOfKilled with needToKill and reading the isMissionFailed and
 * isMissionComplete flags. On a result it stops polling, freezes player input and the gun, and
 * after short delays shows the complete or failed panel; a win also awards stars by elapsed time
 * and records the cleared level, and either ending then tries to show an ad. Progress persists in
 * PlayerPrefs, and Start needs a LevelHandler object carrying LevelHandler and SoundPlayerScript
 * components.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
    //declaring obj reference 
    InterstitialAd interstitial;

    public int totalNumberOfKilled;
    public int needToKill =1;
    public int totalNoOfHeadShot;
    /// <summary>
    /// Setting either flag ends the mission at the next check.
    /// </summary>
    public bool isMissionFailed;
    public bool isMissionComplete;
    GameObject playerObj;
    GameObject objFinder;
    GameObject HudPanel;
    GameObject MissionCompletePanel;
    GameObject FailedPanel;
    GameObject gunView;
    GameObject[] allWeapons;
    int loadedSceneNumber;
    int currentLevelNumber;
    public GameObject[] allStars;
    public GameObject policeCar;
    int totalTriano;
    int totalTimePlayed;
    SoundPlayerScript soundObj;
    GameObject my_gun;

    public Text deathCounterText;
    int deathChecker;
    public string TargetTag;
    /// <summary>
    /// Seconds accumulated in Update until isGameComplete is set; MissionCompletedMethod turns this
    /// into stars.
    /// </summary>
    float gameTimer;
    bool isGameComplete;
    /// <summary>
    /// Set by the handler attached in RequestInterstitial when a load fails, and cleared by each
    /// new request.
    /// </summary>
    bool isAdFailedToLoad;
    public enum Current_Scene{
        levelOne=0,levelTwo,levelThree,levelFour,levelFive,levelSix,levelSeven,levelEight
    }
    public Current_Scene current_sceneNumber;
    public Text totalStarsText;
    int totalStars;
	void Start () {
        // With no saved value the count starts at 1, so the first Unity ad comes on the fourth
        // finished mission, when the count reads 4.
        totalTimePlayed = PlayerPrefs.GetInt("TotalPlayed", 1);
        totalStars = PlayerPrefs.GetInt("TotalStars",0);
        totalStarsText.text = totalStars.ToString();
        totalTriano = 0;
       
        isMissionFailed = false;
        isMissionComplete = false;
        loadedSceneNumber = PlayerPrefs.GetInt("SelectedLevel", 1);
        
        // Scheduling before the LevelHandler references are read works because the first check
        // waits 5 seconds.
        SpecificStatusChecker(loadedSceneNumber);
        objFinder = GameObject.Find("LevelHandler");
        HudPanel = objFinder.GetComponent<LevelHandler>().HudPanel;
        MissionCompletePanel = objFinder.GetComponent<LevelHandler>().MissionCompletePanel;
        FailedPanel = objFinder.GetComponent<LevelHandler>().FailedPanel;
        playerObj = objFinder.GetComponent<LevelHandler>().player;
        gunView = objFinder.GetComponent<LevelHandler>().gunView;
        allWeapons = objFinder.GetComponent<LevelHandler>().myAllWeapons;
        my_gun = allWeapons[0];
                 // Has to run before the first check, which calls interstitial.IsLoaded().
                 RequestInterstitial();
        soundObj = objFinder.GetComponent<SoundPlayerScript>();


        
	}

    void Update()
    {
        if (!isGameComplete)
        {
            gameTimer += Time.deltaTime;
        }
    }

    /// <summary>
    /// Only the levelTwo scene with selected level 2 uses GameStatusCheckerLvl2; every other listed
    /// scene uses GameStatusChecker. Both start after 5 seconds and repeat every 0.5 seconds until
    /// an outcome cancels them.
    /// </summary>
    void SpecificStatusChecker(int lvlNumber)
    {
        if (current_sceneNumber == Current_Scene.levelOne)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelTwo)
        {
            if (lvlNumber == 2)
            {
                InvokeRepeating("GameStatusCheckerLvl2", 5f, 0.5f);
            }
            else
            {
                InvokeRepeating("GameStatusChecker", 5f, 0.5f);
            }
        }
        else if (current_sceneNumber == Current_Scene.levelThree)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelFour)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelFive)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelSix)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelSeven)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }
        else if (current_sceneNumber == Current_Scene.levelEight)
        {
            InvokeRepeating("GameStatusChecker", 5f, 0.5f);
        }

    }

    /// <summary>
    /// Each outcome stops further polling: a win by cancelling here, a failure inside YouFailed.
    /// </summary>
    void GameStatusChecker()
    {
        GameObject [] allEnemies=GameObject.FindGameObjectsWithTag(TargetTag);
       
        int totalEnemiesLeft=allEnemies.Length;
        
        print("Need to Kill" + needToKill);
        // A failure on the same tick as the kill total takes precedence, as it does over
        // isMissionComplete.
        if (totalNumberOfKilled >= needToKill && !isMissionFailed)
        {
            print("You winn");
            isGameComplete = true;
            Invoke("YouWin", 4f);
            CancelInvoke("GameStatusChecker");
        }
        if (isMissionFailed)
        {
            print("Failedd");
            isGameComplete = true;
            // A failure plays the death sound at once and enters YouFailed in the same tick, while
            // a win waits 4 seconds before YouWin runs.
            soundObj.PlayMyDeathSound();
            Invoke("BloodCancel", 5f);
            YouFailed();
        }
        else if(isMissionComplete)
        {
            print("You winn");
            isGameComplete = true;
            Invoke("YouWin", 4f);
            CancelInvoke("GameStatusChecker");
        }
        // Re-requests the interstitial only after its load failed, so a pending load is not
        // replaced.
        if (!interstitial.IsLoaded() && isAdFailedToLoad)
        {
          
            RequestInterstitial();
          
        }
    }


    void BB()
    {
    }
    void BloodCancel()
    {
        CancelInvoke("BB");
    }

    /// <summary>
    /// Passes a zero vector to the controller's Aim, hides the HUD, freezes the gun and records the
    /// cleared level; the complete panel appears one second later.
    /// </summary>
    void YouWin()
    {
        playerObj.GetComponent<FPSController>().Aim(new Vector2(0f, 0f));
        HudPanel.SetActive(false);
        HidingGunMethod();
        UnlockNextLevel();
        Invoke("MissionCompletedMethod", 1f);
    }

    /// <summary>
    /// Same shutdown as YouWin without the level unlock; the failed panel follows after 1.9
    /// seconds.
    /// </summary>
    void YouFailed()
    {
        print("You Failed");
        HudPanel.SetActive(false);
        HidingGunMethod();
        Invoke("FailedMthod", 1.9f);
        CancelInvoke("GameStatusChecker");
        playerObj.GetComponent<FPSController>().Aim(new Vector2(0f, 0f));
    }


    /// <summary>
    /// Only guns active in the hierarchy have zoom reset. The Gun component that gets disabled is
    /// always the one on allWeapons[0], regardless of which myGuns object is active.
    /// </summary>
    void HidingGunMethod()
    {
        playerObj.GetComponent<FPSInputController>().enabled = false;
        GameObject[] allmyGuns = GameObject.FindGameObjectsWithTag("myGuns");
        foreach (GameObject myGun in allmyGuns)
        {
            if (myGun.activeInHierarchy)
            {
                print(myGun.name);
                myGun.GetComponent<Gun>().Zooming = false;
            }
        }
        allWeapons[0].GetComponent<Gun>().enabled = false;
      
    }

    void MissionCompletedMethod()
    {
        // Finishing after more than 60 seconds gives no stars, as at 60 seconds.
        if (gameTimer > 60f)
        {
            StartCoroutine(GiveStars(0));
        }
        else
        {
            // Every full 10 seconds left under 60 earns one star: finishing at 23.5 s leaves 36.5,
            // which gives 3.65 and truncates to 3.
            float time=60-gameTimer;
            float stars = (time * 10) / 100;
            int intStars = (int)stars;
            StartCoroutine(GiveStars(intStars));
        }
        MissionCompletePanel.SetActive(true);
        soundObj.Play_Mission_CompleteSound();
       Invoke("ShowIntersertialAdds", 1f);
        
    }

   void FailedMthod()
    {
        FailedPanel.SetActive(true);
        soundObj.Play_Mission_FailedSound();
        Invoke("ShowIntersertialAdds", 1f);
    }

   void UnlockNextLevel()
   {
       UnlockNextLevelOfDareHuntMode();
    }
   /// <summary>
   /// Runs on every mission end. When the stored count is a multiple of 4 a Unity ad is shown;
   /// otherwise an AdMob interstitial is tried.
   /// </summary>
   void ShowIntersertialAdds()
   {
       print("Ads is showing");
       if (totalTimePlayed % 4 == 0)
       {
           StartCoroutine(ShowUnityAd());
       }
       else
       {
           // With no interstitial loaded, a new request is made and ShowNow retries a second
           // later. ShowAdmobNow still shows nothing if the ad has not loaded by then.
           if (!interstitial.IsLoaded())
           {
               RequestInterstitial();
               Invoke("ShowNow",1f);
           }
           if (interstitial.IsLoaded())
           {
               ShowAdmobNow();
           }
       }
    
       // The count rises and is saved on every mission end, so the Unity ad recurs every fourth
       // ending.
       totalTimePlayed++; 
       PlayerPrefs.SetInt("TotalPlayed", totalTimePlayed);
   }
   void ShowNow()
   {
       ShowAdmobNow();
   }

   





    /// <summary>
    /// Records the selected level as the number cleared, but only while the stored value is not
    /// above it and is below 10. Stored 3 with level 5 saves 5; stored 6 with level 5 keeps 6;
    /// stored 10 never changes.
    /// </summary>
    void UnlockNextLevelOfDareHuntMode()
    {
        currentLevelNumber = PlayerPrefs.GetInt("SelectedLevel",1);
        int previousUnlock = PlayerPrefs.GetInt("NoOfLevelsClearedForModeOne",0);
        print("No of Cleared Leves" + previousUnlock);
        print("Current level is" + currentLevelNumber);
        if ( previousUnlock <= currentLevelNumber && previousUnlock < 10)
        {
            PlayerPrefs.SetInt("NoOfLevelsClearedForModeOne", currentLevelNumber);
        }
    }


    /// <summary>
    /// Polls once per frame until Unity Ads reports ready, then shows an ad.
    /// </summary>
    IEnumerator ShowUnityAd()
    {
        while (!Advertisement.IsReady()) { yield return null; }
        Advertisement.Show();
    }

    /// <summary>
    /// Differs from GameStatusChecker in two ways: a win also needs policeCar active in the
    /// hierarchy, and running out of objects tagged TargetTag counts as failure.
    /// </summary>
    void GameStatusCheckerLvl2()
    {
        GameObject[] allEnemies = GameObject.FindGameObjectsWithTag(TargetTag);
        int totalEnemiesLeft = allEnemies.Length;


        if (totalNumberOfKilled >= needToKill && policeCar.activeInHierarchy && !isMissionFailed)
        {
            print("You winn");
            isGameComplete = true;
            Invoke("YouWin", 4f);
            CancelInvoke("GameStatusCheckerLvl2");
        }
        else if (totalEnemiesLeft <= 0)
        {
            isMissionFailed = true;
            print("Enemis 0");
        }
        if (isMissionFailed)
        {
            print("Failed call");
            soundObj.PlayMyDeathSound();
            Invoke("BloodCancel", 5f);
            YouFailed();
            CancelInvoke("GameStatusCheckerLvl2");
        }
        else if (isMissionComplete)
        {
            print("You winn");
            isGameComplete = true;
            Invoke("YouWin", 4f);
            CancelInvoke("GameStatusCheckerLvl2");
        }
    }

    /// <summary>
    /// Adds the stars to the saved total before revealing them, one allStars entry per second, so
    /// allStars needs at least noOfStars entries.
    /// </summary>
    IEnumerator GiveStars(int noOfStars)
    {
        totalStars += noOfStars;
        PlayerPrefs.SetInt("TotalStars", totalStars);
        for (int i = 0; i < noOfStars; i++)
        {
            allStars[i].SetActive(true);
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Each call replaces interstitial with a new instance and starts a fresh load with a default
    /// request.
    /// </summary>
    private void RequestInterstitial()
    {
        
        string adUnitId = UtilityClass.android_Interstitial_ID;
      
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        isAdFailedToLoad = false;
        this.interstitial.OnAdFailedToLoad += (sender, args) => isAdFailedToLoad = true;


        AdRequest request = new AdRequest.Builder().Build();
        // Load the InterstitialAd with the request.
        this.interstitial.LoadAd(request);
        
     
    }
    void ShowAdmobNow()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
