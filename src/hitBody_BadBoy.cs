/*
 * Bullet hit handler for an enemy body: it scores a kill if the root carries the target tag and
 * otherwise marks the mission failed, then removes the enemy and shows its dead body.
 */
using UnityEngine;

public class hitBody_BadBoy : AS_BulletHiter
{
	GameObject lvlHandler;
	GameObject my_player;
	Shader normalShader;
	public GameObject rootObj;
	public GameObject deadbody;
	ScoreScript scoreObj;
	void Start(){
		lvlHandler = GameObject.Find ("LevelHandler");
		my_player = lvlHandler.GetComponent <LevelHandler> ().player;
		scoreObj = lvlHandler.GetComponent <ScoreScript> ();
		normalShader = lvlHandler.GetComponent <LevelHandler> ().NormalShader;
	}
	public override void OnHit(RaycastHit hit, AS_Bullet bullet){
		print ("hit BadBoyd");

		if (rootObj.transform.tag == scoreObj.TargetTag) {
			scoreObj.totalNumberOfKilled ++;
			print ("Sahi banda mara gaya");
		} else {
			scoreObj.isMissionFailed = true;
		}
		// Destroy waits until the end of the frame, so clearing the tag first keeps tag
		// comparisons in that frame from matching this enemy.
		rootObj.transform.tag = "Untagged";
		Destroy (rootObj);
		deadbody.SetActive (true);
		AddAudio (hit.point);
				
		base.OnHit(hit, bullet);
	}
	void setTo_NormalShader(){
		Renderer[] r = transform.root.GetComponentsInChildren<Renderer>();
		for (int i=0; i<r.Length; i++) {
			r[i].material.shader = normalShader;
		}
	}
}
