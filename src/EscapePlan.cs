/*
 * Sends the root's NavMesh agent to destinationPoint on enable with the attack animation on, and
 * after a 2-second delay flags the mission as failed whenever the agent is within 2 units of its
 * destination.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapePlan : MonoBehaviour {
	public float speed;
	public GameObject destinationPoint;
	UnityEngine.AI.NavMeshAgent agent ;
	private Animator anim;
	public string escapingAnimationName;
	public GameObject animatorObj;
	bool isGameStart;
	private GameObject lvlHandler;
	private ScoreScript scoreObj;
	private Text reasonText;
	public float animationSpeed=1;


	// Use this for initialization
	void Start () {

		
	}


	void OnEnable () {
		isGameStart = false;
		lvlHandler = GameObject.Find ("LevelHandler");

		reasonText = lvlHandler.GetComponent <LevelHandler>().reasonOfFailureText;

		scoreObj = lvlHandler.GetComponent <ScoreScript>();

		anim = animatorObj.GetComponent <Animator> ();
		anim.SetBool ("isAttack",true);



		agent = transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>();
		agent.speed = speed;

		agent.destination = destinationPoint.transform.position;
		// Until GameStarter runs, Update ignores the distance.
		Invoke ("GameStarter",2);

	
	}
	// Update is called once per frame
	void Update () {
		print (agent.speed);
		// Rewritten every frame, so any other change to agent.speed lasts at most one frame.
		agent.speed = speed;

		if (isGameStart &&agent.remainingDistance < 2) {
		

			scoreObj.isMissionFailed = true;
		}


	}

	void GameStarter () {
		isGameStart = true;
	}
}
