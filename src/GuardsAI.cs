/*
 * After Gun.isFired while rootObj still has my_tag, waits timeToWait seconds, then enables the
 * rootObj component named scriptToEnable and disables the GuardsAI on rootObj.
 */
using UnityEngine;

public class GuardsAI : MonoBehaviour {

	public string scriptToEnable;

	public string my_tag;

	Animator anim ; 

	public GameObject rootObj;

	public float timeToWait = 1;

	// Use this for initialization
	void Start () {

		anim = GetComponent <Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	

		if (Gun.isFired  && rootObj.tag == my_tag) {
			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0) {
				(rootObj.GetComponent (scriptToEnable) as MonoBehaviour).enabled = true;

				rootObj.GetComponent <GuardsAI>().enabled =false ;
			}
		}

	}
}
