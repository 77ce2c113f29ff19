using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Like Lvl5_mode1, but also sets the kill goal to one.
/// </summary>
public class Lvl5_mode2 : MonoBehaviour {

	public GameObject lvlData;

	GameObject lvlHandler;
	ScoreScript scoreObj;

	public Image targetPicContainer;
	public Sprite targetPic;
	public string targetName;
	public Text nameContainer;

	public string ObjectiveDescription; // description of the Objective text
	public Text objectiveContainerText; // display the objective text 

	// title data
	public string titleString;
	public Text titleDesctionTextl;


	// Use this for initialization
	void OnEnable () {
		lvlHandler = GameObject.Find ("LevelHandler");
		scoreObj = lvlHandler.GetComponent <ScoreScript>();
		// Set before the UI so the goal holds even if a UI reference is missing.
		scoreObj.needToKill = 1; 
		if (lvlData) {
			lvlData.SetActive (true);
		}


		// name print
		nameContainer.text = targetName;

		// text description
		objectiveContainerText.text = ObjectiveDescription;

		// image update
		targetPicContainer.sprite = targetPic;

		titleDesctionTextl.text = titleString;

	}

	// Update is called once per frame
	void Update () {

	}
}
