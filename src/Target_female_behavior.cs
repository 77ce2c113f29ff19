/*
 * Patrols a target on the NavMesh using either an Animator or a legacy Animation. Start sends the
 * root's agent to a random object tagged PointsTag, giving walking targets a walk animation and a
 * recurring random check, and idle ones speed zero. Update fails the mission when the agent
 * arrives, and after Gun.isFired while the root keeps myTag counts down timeToWait, then plays the
 * attack or run animation at double speed. Once the root's tag changes, the Rigidbody is removed
 * and the component turns off.
 */
using UnityEngine;

public class Target_female_behavior : MonoBehaviour {
	public enum AnimationType
	{
		Animator_enemy,
		Animation_enemy

	}
	public enum EnemyType
	{
		IdleEnemy,
		WalkingEnemy,
		AttackingEnemy

	}



	public float speed;
	GameObject[] patrolPoints;
	UnityEngine.AI.NavMeshAgent agent ;
	public string PointsTag;


	// anim tags
	public string idleAnimationName;
	public string walkAnimationName;
	public string runAnimationName;
	public string attackAnimationName;
	Animator anim_tor;
	Animation anim_ion;
	public GameObject animatorObj;
	public string myTag;

	private GameObject lvlHandler;
	private ScoreScript scoreObj;
	public AnimationType anim_type;
	public EnemyType enemy_Type ;

	public float animationSpeed=1;


	public float timeToWait = 1;


	// Use this for initialization
	void Start () {

		lvlHandler = GameObject.Find ("LevelHandler");

		scoreObj = lvlHandler.GetComponent <ScoreScript>();


		// Search betwenn the anim type

		if (enemy_Type == EnemyType.AttackingEnemy) {
			EnableScriptsToAttack ();
		} else {

			if (anim_type == AnimationType.Animator_enemy) {
				anim_tor = animatorObj.GetComponent <Animator> ();

			} else {
				anim_ion = animatorObj.GetComponent <Animation> ();
			}

			patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
			agent = transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>();


			agent.speed = speed;
			// The int Range leaves the max out, so every patrol point can be chosen.
			agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;

			if (enemy_Type == EnemyType.WalkingEnemy) {
				
				if (anim_type == AnimationType.Animator_enemy) {
					anim_tor.SetBool ("isWalk", true);
				} else {
					anim_ion.CrossFade (walkAnimationName);
				}
				// First check after 7 to 12 seconds, then every 5 to 14, both drawn once.
				InvokeRepeating ("SwitchinhAnimationForWalking", Random.Range (7,13),Random.Range (5,15));
			}


			if (enemy_Type == EnemyType.IdleEnemy) {
				agent.speed = 0;
			}
		}
	}

	void Update () {
		// The arrival check waits until the path has been computed.
		if (!agent.pathPending && agent.remainingDistance < 2) {
			scoreObj.isMissionFailed = true;
		}

		if (Gun.isFired &&transform.root.tag == myTag) {

			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0) {
				if (anim_type == AnimationType.Animator_enemy) {
					anim_tor.SetBool ("isAttack",true);
				} else {
					anim_ion.CrossFade (runAnimationName);
				}
				agent.speed = speed*2;

			}
		} else if (transform.root.tag != myTag) {
			Destroy (GetComponent <Rigidbody> ());

			// enabled is true while Update runs, so this assignment turns the component off.
			GetComponent<Target_female_behavior> ().enabled = !enabled ;
		} 
	}

	void SwitchinhAnimationForWalking () {

		if (Gun.isFired) {
			CancelInvoke ("SwitchinhAnimationForWalking");

		} else {


			// Range(4,7) gives 4, 5 or 6: a 5 changes nothing, the others restore walking speed
			// and animation; no branch here stops the target.
			int randomValue = Random.Range (4,7);

			if (randomValue == 5) {

			} else {
				agent.speed = speed;

				if (anim_type == AnimationType.Animator_enemy) {
					anim_tor.SetBool ("isWalk", true);
				} else {
					anim_ion.CrossFade (walkAnimationName);
				}

			}

		}


	}

	void EnableScriptsToAttack () {
		// No attack script is named here, so an attacking target turns itself off before its
		// Update reads the agent it never set up.
		enabled = false;
	}
}
