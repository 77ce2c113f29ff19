/*
 * On enable, reads the selected level from PlayerPrefs, enables one component on this object by
 * the type name held in allClassesName, and sets the round time on the LevelHandler's timerScript.
 * It also applies the saved volume, which defaults to full.
 */
using UnityEngine;

public class ScriptEnabler : MonoBehaviour {
    public string[] allClassesName;
    int selectedLevelNo;
    bool isScriptEnable;
    GameObject lvlHandler;
    GameObject HudPanel;
    timerScript timerScriptObj;
    
	void Start () {
	
	}
	void Update () {
	
	}
    void OnEnable()
    {
       

        lvlHandler = GameObject.Find("LevelHandler");
        HudPanel = lvlHandler.GetComponent<LevelHandler>().HudPanel;
       
        timerScriptObj = lvlHandler.GetComponent<timerScript>();
        isScriptEnable = true;
        selectedLevelNo = PlayerPrefs.GetInt("SelectedLevel",1);
        EnableAppropriateScript(selectedLevelNo);
        float _sound = PlayerPrefs.GetFloat("SoundValue", 1f);
        AudioListener.volume = _sound;
        
    }


    /// <summary>
    /// Level 10 enables allClassesName[1] with a 20-second round. Any other level n enables
    /// allClassesName[n - 4] with 32 seconds, so level 6 picks index 2 and the level must be at
    /// least 4.
    /// </summary>
    void EnableAppropriateScript(int lvlNumber)
    {
        print("SS" + lvlNumber);
        if (lvlNumber == 10)
        {
            (GetComponent(allClassesName[1]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 20f;
            
        }
        else
        {
            
            (GetComponent(allClassesName[lvlNumber - 4]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 32f;
        }
    }



 

    
}
