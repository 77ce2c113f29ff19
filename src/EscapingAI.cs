/*
 * Runs an escape with legacy Animation: on enable it crossfades the escape clip at animationSpeed
 * and sends the root's agent to a random object tagged PointsTag. After 2 seconds, each time the
 * agent gets within 3 units it picks a new random point, flags the mission as failed and writes
 * msg to the level's failure text.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapingAI : MonoBehaviour {


	public float speed;
	GameObject[] patrolPoints;
	UnityEngine.AI.NavMeshAgent agent ;
	public string PointsTag;
	Animation anim;
	public string escapingAnimationName;
	public GameObject animatorObj;
	private GameObject lvlHandler;
	private ScoreScript scoreObj;
	private Text reasonText;
	public string msg;
	bool isGameStart;
	public float animationSpeed=1;




	// Use this for initialization
	void Start () {

	}

	void OnEnable () {
		isGameStart = false;
		lvlHandler = GameObject.Find ("LevelHandler");

		reasonText = lvlHandler.GetComponent <LevelHandler>().reasonOfFailureText;

		scoreObj = lvlHandler.GetComponent <ScoreScript>();

		anim = animatorObj.GetComponent <Animation> ();
		anim.CrossFade (escapingAnimationName);
		anim [escapingAnimationName].speed = animationSpeed; 



		patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
		agent = transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>();
		agent.speed = speed;

		// Needs at least one object tagged PointsTag; Range(0, Length) never returns Length.
		agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;
		Invoke ("GameStarter",2);
	}
	// Update is called once per frame
	void Update () {


		if (isGameStart &&agent.remainingDistance < 3) {
			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;

			scoreObj.isMissionFailed = true;
			reasonText.text = msg;
		}
	}

	void GameStarter () {
		isGameStart = true;
	}
}
