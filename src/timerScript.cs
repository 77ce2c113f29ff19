using UnityEngine;

/// <summary>
/// Counts the round time down; when it runs out the mission fails, once.
/// </summary>
public class timerScript : MonoBehaviour {
	public float RoundTime;
	bool isTimeOver;
	ScoreScript scoreObj;

	void Start () {
		scoreObj = GetComponent <ScoreScript> ();
	}

	void Update () {
		if (isTimeOver) {
			return;
		}
		RoundTime -= Time.deltaTime;
		if (RoundTime <= 0) {
			isTimeOver = true;
			scoreObj.isMissionFailed = true;
		}
	}
}
