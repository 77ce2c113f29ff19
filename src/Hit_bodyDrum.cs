/*
 * Explodes a hit body: the first bullet hit calls DeathByBlast on every collider within
 * DamagRedius whose root is tagged my_target and has a Status, then destroys body and this object
 * and plays the hit audio.
 */
using UnityEngine;


public class Hit_bodyDrum : AS_BulletHiter {
	private GameObject lvlHandler;
	private GameObject fpsMain;
	public GameObject myBullet;
	bool isBulletCamGenerated;
	UnityEngine.AI.NavMeshAgent agent ;
	private bool isHit;

	public float DamagRedius;
	public GameObject body;

	public enum BulletCam
	{
		ONN,
		OFF
	}

	public BulletCam type;
	public static GameObject bulletCamVictim;

	// Use this for initialization
	void Start () {
		isHit = false;
	}

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {

		if (!isHit) {


			Collider[] hitcl = Physics.OverlapSphere (hit.point, DamagRedius);
			foreach (Collider c in hitcl) {
				
				isHit = true;
				if (c.transform.root.tag == "my_target") {
					print (c.transform.name);

					Destroy (bullet);

					if (c.transform.gameObject.GetComponent <Status> ()) {
						
						c.transform.gameObject.GetComponent <Status> ().DeathByBlast();
					}

				}
			}


			// Destroy takes effect at frame end, so the audio and base handler below still run.
			Destroy (body);
			Destroy (gameObject);
			AddAudio (hit.point);
			base.OnHit(hit, bullet);
		}
	}
}
