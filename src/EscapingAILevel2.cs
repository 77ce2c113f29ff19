/*
 * Sends the root object's NavMeshAgent at runSpeed toward finalDestination on enable and starts
 * its animation through an Animator or a legacy Animation, as anim_Type selects. Each frame, once
 * the path is computed, coming within 3 units of the goal sets isMissionFailed on the
 * LevelHandler's ScoreScript.
 */
using UnityEngine;
using UnityEngine.AI;

public class EscapingAILevel2 : MonoBehaviour {

	public float speed;

	public float runSpeed;
	NavMeshAgent agent;

	public float timeToWait = 1f;
	public GameObject finalDestination;

	public string myTag;

	public enum AnimType
	{
		Anim_Animator,
		Anim_Animation		
	};

	public AnimType anim_Type;

	public string runAnimationName;

	Animator anim1;
	Animation anim2;

	GameObject lvlHandler;
	ScoreScript scoreObj;

	void OnEnable(){
		// The agent is read from the root transform, so this component can sit on a child model.
		agent = this.transform.root.GetComponent<NavMeshAgent> ();
		agent.speed = runSpeed;
		agent.destination = finalDestination.transform.position;

		if (anim_Type == AnimType.Anim_Animator) {
			anim1 = this.GetComponent<Animator> ();
			anim1.SetBool("isAttack",true);
		}

		if (anim_Type == AnimType.Anim_Animation) {
			anim2 = this.GetComponent<Animation> ();
			anim2.Play (runAnimationName);
		}

		lvlHandler = GameObject.Find ("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript> ();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// pathPending is checked first because remainingDistance is not yet meaningful while the
		// path is still being computed.
		if (!agent.pathPending && agent.remainingDistance < 3f) {

			if (anim_Type == AnimType.Anim_Animator) {
			}

			if (anim_Type == AnimType.Anim_Animation) {
				anim2.CrossFade (runAnimationName);
			}

			//reach gm agent, loose
			scoreObj.isMissionFailed = true;	
		}
	}
}
