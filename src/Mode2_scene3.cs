/*
 * On enable, activates the optional level data and target, then fills the name, picture, objective
 * and title UI elements.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mode2_scene3 : MonoBehaviour {
	public GameObject lvlData;
	public GameObject target;
	public Image targetPicContainer;
	public Sprite targetPic;
	public string targetName;
	public Text nameContainer;
	public string ObjectiveDescription;
	public Text objectiveContainerText;
	public string titleDescription;
	public Text titleText;


	// Use this for initialization
	void OnEnable () {

		if (lvlData) {
			lvlData.SetActive (true);
		}
		if (target) {
			target.SetActive (true);
		}
		nameContainer.text = targetName;
		objectiveContainerText.text = ObjectiveDescription;
		targetPicContainer.sprite = targetPic;
		// ToString on a string returns that same string, so the title shows titleDescription
		// exactly as set.
		titleText.text = titleDescription.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
