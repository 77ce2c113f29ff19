using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the scene to this mode's lighting and skybox and fills the objective screen.
/// </summary>
public class lvl2_mode2 : MonoBehaviour {

	public Color n_Col;
	public GameObject target;
	public Material m_skyBox;
	public GameObject lvlData;

	public Image targetPicContainer;
	public Sprite targetPic;
	public string targetName;
	public Text nameContainer;

	public string ObjectiveDescription; // description of the Objective text
	public Text objectiveContainerText; // display the objective text 

	public Text titleDescriptionText;
	public string titleDesction;


	// Use this for initialization
	void Start () {

	
	}

	void OnEnable () {
		lvlData.SetActive (true);
		target.SetActive (true);
		// RenderSettings are global, so these values persist for the rest of the scene.
		RenderSettings.ambientLight = n_Col;
		RenderSettings.skybox = m_skyBox;

		// name print
		nameContainer.text = targetName;

		// text description
		objectiveContainerText.text = ObjectiveDescription;

		// image update
		targetPicContainer.sprite = targetPic;

		titleDescriptionText.text = titleDesction;

	}


	void Update () {

	}
}
