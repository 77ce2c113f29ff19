/*
 * On a bullet hit, destroys this object, turns on gravity for board and enables its AdFor, which
 * adds its force in OnEnable, then plays the hit audio and base handler.
 */
using UnityEngine;


public class Zanjeer : AS_BulletHiter {
	private GameObject lvlHandler;
	GameObject my_player;
	private Shader normalShader;
	public GameObject cam;
	public GameObject board;

	// Use this for initialization
	void Start () {
		lvlHandler = GameObject.Find ("LevelHandler");
		my_player =lvlHandler.GetComponent<LevelHandler> ().player;
	}

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		

		print ("hit"+transform.root.name);
		Destroy (gameObject);
		board.GetComponent <Rigidbody> ().useGravity= true ;
		// AdFor pushes only on enabling, so a board whose AdFor is already enabled gets no new
		// push.
		board.GetComponent <AdFor> ().enabled = true ;
			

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
