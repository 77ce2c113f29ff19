/*
 * On enable, activates the target object and applies the configured ambient colour and skybox to
 * RenderSettings. It then fills the briefing UI with the target's name, picture, objective and
 * title text from inspector fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkyboxBriefingLevel : MonoBehaviour {
    public Color n_Col;

    public GameObject target;
    public Material m_skyBox;
    public Image targetPicContainer;
    public Sprite targetPic;
    public string targetName;
    public Text nameContainer;
    public string ObjectiveDescription;
    public Text objectiveContainerText;
    //TitleDescription
    public string titleDesc;
    public Text titleDescriptionText;
	void Start () 
    {
	
	}
    void OnEnable()
    {
        target.SetActive(true);
        RenderSettings.ambientLight=n_Col;
        RenderSettings.skybox = m_skyBox;
        nameContainer.text = targetName;
        objectiveContainerText.text = ObjectiveDescription;
        targetPicContainer.sprite = targetPic;
        titleDescriptionText.text = titleDesc;

    }
	void Update () 
    {
	
	}
}
