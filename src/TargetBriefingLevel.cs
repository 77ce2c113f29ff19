/*
 * On enable, activates the target object and fills the briefing UI with the target's name, picture
 * and objective text from inspector fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class TargetBriefingLevel : MonoBehaviour {
    public GameObject target;
    public Image targetPicContainer;
    public Sprite targetPic;
    public string targetName;
    public Text nameContainer;
    public string ObjectiveDescription;
    public Text objectiveContainerText;
    
	void Start () 
    {
	
	}
    void OnEnable()
    {
        target.SetActive(true);
        nameContainer.text = targetName;
        objectiveContainerText.text = ObjectiveDescription;
        targetPicContainer.sprite = targetPic;
    }
	void Update () 
    {
	
	}
}
