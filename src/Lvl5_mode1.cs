using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the objective screen for this level when enabled; lvlData is optional.
/// </summary>
public class Lvl5_mode1 : MonoBehaviour {
	public GameObject lvlData;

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
