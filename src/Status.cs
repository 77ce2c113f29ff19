using UnityEngine;

/// <summary>
/// On a target's body: a blast kills it as a shot would, counting the kill for the level's target
/// and failing the mission for anyone else.
/// </summary>
public class Status : MonoBehaviour {

	public void DeathByBlast () {
		ScoreScript scoreObj = GameObject.Find ("LevelHandler").GetComponent <ScoreScript> ();
		if (transform.root.tag == scoreObj.TargetTag) {
			scoreObj.totalNumberOfKilled ++;
		} else {
			scoreObj.isMissionFailed = true;
		}
		transform.root.tag = "Untagged";
		Destroy (transform.root.gameObject);
	}
}
