/*
 * Reacts to a bullet hit on a body: plays the death sound, counts a kill when the root carries
 * ScoreScript's TargetTag or fails the mission when it still has its starting tag, then untags it,
 * triggers the death animation, shows the player distance and removes the root after 5 seconds.
 * Start caches the pieces OnHit uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hit_body_withOutNavmesh : AS_BulletHiter {
	private GameObject lvlHandler;
	GameObject my_player;
	private Shader normalShader;
	public GameObject rootObj;

	ScoreScript scoreObj;
	SoundPlayerScript soundObj;


	Animator anim;


	Text distance;
	string my_tag;
	// Use this for initialization
	void Start () {
		lvlHandler = GameObject.Find ("LevelHandler");
		my_player =lvlHandler.GetComponent<LevelHandler> ().player;
		distance  = lvlHandler.GetComponent <LevelHandler> ().distance_Enemy;

		scoreObj = lvlHandler.GetComponent <ScoreScript> ();
		soundObj = lvlHandler.GetComponent <SoundPlayerScript> ();

		normalShader = lvlHandler.GetComponent <LevelHandler>().NormalShader;

		anim = rootObj.GetComponent <Animator> ();
		// If the starting tag equals TargetTag, the kill branch always wins.
		my_tag = rootObj.transform.tag;
	}

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		soundObj.PlayEnemyDeathSound ();

		// A body already retagged by a kill counts neither a kill nor a wrong kill when hit again.
		if (rootObj.transform.tag == scoreObj.TargetTag) {
			scoreObj.totalNumberOfKilled ++;
			print ("Sahi banda mara gaya");

		} else if (rootObj.transform.tag == my_tag) {
			scoreObj.isMissionFailed = true;
		}



		rootObj.transform.tag = "Untagged";

		anim.SetTrigger ("death1");
		float dist = Vector3.Distance (transform.position,my_player.transform.position);
		// The cast truncates, so 12.9 units shows as 12m.
		distance.text = ((int)dist).ToString () + "m";
		Destroy (rootObj,5);

		AddAudio (hit.point);
		base.OnHit(hit, bullet);
	}


	void setTo_NormalShader () {
		Renderer[] allRenderers = transform.root.GetComponentsInChildren <Renderer> ();
		for (int i = 0; i < allRenderers.Length; i++) {
			allRenderers [i].material.shader = normalShader;
		}
	}
}
