/*
 * On enable, reads the saved selected level, enables one of two mode scripts by class name, sets
 * the round length on the level handler's timer, and applies the saved sound volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelector_Scene3 : MonoBehaviour {
	private int selectedLevelNo = 0;  //Selected level is stored and get using Palayer pref
	bool isScriptEnable = false;
	GameObject lvlHandler;
	GameObject HudPanel;
	public int mode1Integter;
	public int mode2Integer;
	public string mode1ClassName;
	public string mode2ClassName;
	timerScript timerScriptObj;
	
	void Start () {
	}
	
	void Update () {
	}

	void OnEnable(){
		lvlHandler = GameObject.Find("LevelHandler");
		HudPanel = lvlHandler.GetComponent <LevelHandler> ().HudPanel;
		timerScriptObj = lvlHandler.GetComponent<timerScript>();
		isScriptEnable = true;
		selectedLevelNo = PlayerPrefs.GetInt("SelectedLevel",1);
		EnableAppropriateScript (selectedLevelNo);
		float sfxVol = PlayerPrefs.GetFloat ("SoundValue", 1f);
		AudioListener.volume = sfxVol;
	}

	void EnableAppropriateScript(int lvlNumber){
		print ("LevelNumer"+ lvlNumber);
		// An exact match with mode1Integter gives mode 1 with 30 seconds; any other level,
		// including the default of 1 when nothing is saved, gets mode 2 with 25 seconds.
		if (lvlNumber == mode1Integter) {
			(GetComponent (mode1ClassName) as MonoBehaviour).enabled = true;
			timerScriptObj.RoundTime = 30f;
		} else {
			(GetComponent (mode2ClassName) as MonoBehaviour).enabled = true;
			timerScriptObj.RoundTime = 25f;
		}
	}
}
