/*
 * On enable, reads the selected level and sound volume from PlayerPrefs. It then turns on one of
 * two components named in allClassesName and sets the round length on the LevelHandler's timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelector : MonoBehaviour {
    public string[] allClassesName;
    private int selectedLevelNo;
    private bool isScriptEnable = false;
    private GameObject lvlHandler;
    GameObject HudPanel;
    private timerScript timerScriptObj;

    // Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
	{


    }

    void OnEnable()
    {
        // Expects a scene object named LevelHandler that carries both timerScript and LevelHandler
        // components.
        lvlHandler = GameObject.Find("LevelHandler");
        timerScriptObj = lvlHandler.GetComponent<timerScript>();
        HudPanel = lvlHandler.GetComponent<LevelHandler>().HudPanel;
        isScriptEnable = true;
        selectedLevelNo = PlayerPrefs.GetInt("SelectedLevel", 1);
        EnableAppropriateScript(selectedLevelNo);
        float soundValue = PlayerPrefs.GetFloat("SoundValue", 1f);
        AudioListener.volume = soundValue;

    }

    void EnableAppropriateScript(int lvlNumber)
    {
        // Level 2 uses the first named component and 40 seconds. Any other level, including the
        // default 1, uses the second and 26 seconds.
        if (lvlNumber == 2)
        {
            (GetComponent(allClassesName[0]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 40f;
        }
        else
        {
            (GetComponent(allClassesName[1]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 26f;
        }
    }
}
