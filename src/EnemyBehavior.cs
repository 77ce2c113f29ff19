/*
 * Drives a NavMesh patrol enemy and hands it to an attack script after a shot. Start swaps scripts
 * at once for attacking enemies; otherwise it sends the root's agent to a random object tagged
 * PointsTag, gives walking enemies a random walk/stand timer and holds idle ones at speed zero.
 * Update picks a new point near each arrival and, after Gun.isFired while the root keeps its
 * starting tag, counts down timeToWait, then doubles speed and switches to attack.
 */
using UnityEngine;

public class EnemyBehavior : MonoBehaviour {
	public enum EnemyType
	{
		IdleEnemy,
		WalkingEnemy,
		AttackingEnemy

	}

	public string scriptToEnable;
	public string thisScript;


	public float speed;
	GameObject[] patrolPoints;
	UnityEngine.AI.NavMeshAgent agent ;
	public string PointsTag;
	private GameObject lvlHandler;
	private ScoreScript scoreObj;
	private Animator anim;
	public GameObject animatorObj;

	public EnemyType enemy_Type ;

	string my_tag;
	public float animationSpeed=1;


	public float timeToWait = 1;



	void Awake () {
		lvlHandler = GameObject.Find ("LevelHandler");

		scoreObj = lvlHandler.GetComponent <ScoreScript>();


	}
	
	// Use this for initialization
	void Start () {
		
		// Attacking enemies skip the agent setup and hand over to the attack script at once.
		if (enemy_Type == EnemyType.AttackingEnemy) {
			EnableScriptsToAttack ();
		} else {
			anim = animatorObj.GetComponent <Animator> ();
			patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
			agent = transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>();
			agent.speed = speed;

			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;

			if (enemy_Type == EnemyType.WalkingEnemy) {
				anim.SetBool ("isWalk", true);
				print ("walk");
				InvokeRepeating ("SwitchinhAnimationForWalking", Random.Range (6,10), Random.Range (5,15));

			}

			if (enemy_Type == EnemyType.IdleEnemy) {
				agent.speed = 0;
			}
		}

		// The tag is read after setup; if the root is retagged later, the fired branch in Update
		// no longer runs.
		my_tag = transform.root.tag;
	}
	
	// Update is called once per frame
	void Update () {
		if (agent.remainingDistance < 2) {
			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;
		}

		if (Gun.isFired &&transform.root.tag == my_tag) {
				
				
			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0) {
				agent.speed = speed*2;
				
				EnableScriptsToAttack ();

				anim.SetBool ("isAttack",true);
			}
		} 
	}

	void SwitchinhAnimationForWalking () {

		if (Gun.isFired) {
			CancelInvoke ("SwitchinhAnimationForWalking");

		} else {
			
		
			// Range(4,8) returns 4 to 7, so one call in four resumes walking and the rest stand
			// still.
			int randomValue = Random.Range (4,8);

			if (randomValue == 5) {
				agent.speed = speed;

				anim.SetBool ("isWalk", true);
				
			} else {
				print ("Stop") ;
				anim.SetBool ("isWalk", false);
				agent.speed = 0f;
			}

		}


	}

	void EnableScriptsToAttack () {
		(GetComponent (scriptToEnable) as MonoBehaviour).enabled = true;
		(GetComponent (thisScript) as MonoBehaviour).enabled = false;
	}
}
