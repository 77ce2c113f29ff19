/*
 * Controls an enemy by type: attacking enemies immediately hand over to another script, while idle
 * and walking enemies get a NavMesh agent heading to a random patrol point, and walking ones also
 * toggle their walk state on a random repeating timer. Once a shot is fired, each frame counts
 * down timeToWait, then doubles speed, hands over to the attack script and sets the attack
 * animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;

public class Lvl8_EnemyAI : MonoBehaviour {
	public string scriptToEnable;
	public string thisScript;
	public float speed;
	GameObject[] patrolPoints;
	NavMeshAgent agent;
	public string PointsTag;
	GameObject lvlHandler;
	ScoreScript scoreObj;
	Animator anim;
	public GameObject animatorObj;
	public EnemyType enemy_Type;
	string my_tag;
	public float animationSpeed = 1f;

	public float timeToWait = 1f;

	void Awake(){
		lvlHandler = GameObject.Find ("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();
	}

	void Start () 
	{
		if (enemy_Type == EnemyType.AttackingEnemy) {
			EnableScriptsToAttack ();
		}
		else{
			anim = animatorObj.GetComponent<Animator>();
			patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
			agent = transform.root.GetComponent<NavMeshAgent>();
			agent.speed = speed;
			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;
			if (enemy_Type == EnemyType.WalkingEnemy) {
				anim.SetBool ("isWalk", true);
				print ("walk");
				InvokeRepeating ("SwitchinhAnimationForWalking", Random.Range (6, 10), Random.Range (5, 15));
			}
			if(enemy_Type == EnemyType.IdleEnemy){
				agent.speed = 0;
			}

		}
		my_tag = transform.root.tag;
	}


	void Update () 
	{
		// Picks a fresh random patrol point whenever the agent is within 2 units, so the patrol
		// never ends.
		if (agent.remainingDistance < 2) {
			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;
		}
		if (Gun.isFired && transform.root.tag == my_tag) {

			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0) {
				agent.speed = speed * 2;
				EnableScriptsToAttack ();
				anim.SetBool("isAttack",true);
			}

		}
	}

	public enum EnemyType{
		IdleEnemy,
		WalkingEnemy,
		AttackingEnemy

	};

	void SwitchinhAnimationForWalking(){
		if (Gun.isFired) {
			
			CancelInvoke ("SwitchinhAnimationForWalking");
		} else {
			int randomNum = Random.Range (7, 10);
			if (randomNum == 5) {
				print("Stop");
				anim.SetBool ("isWalk", false);
				agent.speed = 0;
			} else {
				agent.speed = speed;
				anim.SetBool ("isWalk", true);
			}
		}
	}

	/// <summary>
	/// Looks up both components by type name; disabling thisScript stops this Update from running
	/// any further.
	/// </summary>
	void EnableScriptsToAttack(){
		(GetComponent (scriptToEnable) as MonoBehaviour).enabled = true;
		(GetComponent (thisScript) as MonoBehaviour).enabled = false;
	}
}
