using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns on every target element and fills the name and objective texts when enabled.
/// </summary>
public class lvl2_mode1 : MonoBehaviour {

	public GameObject[] target_elements ;
	public string targetName;
	public Text nameContainer;

	public string ObjectiveDescription; // description of the Objective text
	public Text objectiveContainerText; // display the objective text 


	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {

		// Active all the elemnst >
		for (int i = 0; i < target_elements.Length; i++) {
			// A null array entry throws and leaves later elements inactive and texts unset.
			target_elements [i].SetActive (true);
		}

		// name print
		nameContainer.text = targetName;

		// text description
		objectiveContainerText.text = ObjectiveDescription;

	}
	void Update () {
	
	}
}
