using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the level's references for the other scripts, on the object named "LevelHandler".
/// </summary>
public class LevelHandler : MonoBehaviour {
	public enum ModesName
	{
		NormalMode,
		LungShotMode
	}

	public static ModesName modeType;

	public GameObject HudPanel;
	public GameObject MissionCompletePanel;
	public GameObject FailedPanel;
	public GameObject player;
	public GameObject gunView;
	public GameObject[] myAllWeapons;

	public Text reasonOfFailureText;
	public Text distance_Enemy;

	public Shader NormalShader;
}
