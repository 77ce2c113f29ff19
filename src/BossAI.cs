/*
 * Drives a NavMesh agent that walks to a random patrol point, stops and plays a meeting animation
 * on arrival, and after a shot is fired waits timeToWait seconds before running to
 * finalDestination with attack animations.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;

public class BossAI : MonoBehaviour {
	public float speed;
	public float runSpeed;
	GameObject[] patrolPoints;
	NavMeshAgent agent;
	public string PointsTag;
	public GameObject finalDestination;
	public string myTag;
	Animator anim1;

	public float animationSpeed = 1f;

	public float timeToWait = 1f;


	void Awake(){
		anim1 = GetComponent<Animator> ();
		patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
		agent = transform.root.GetComponent<NavMeshAgent> ();
		agent.speed = speed;
		agent.destination = patrolPoints [Random.Range (0, patrolPoints.Length)].transform.position;
		anim1.SetBool ("isWalk", true);
	}

	void Start () 
	{
	}

	void Update () 
	{
		if (!agent.pathPending && agent.remainingDistance  < 3) {
			anim1.SetBool( "isStartMeeting",true);
			agent.speed = 0;
		}
		if (Gun.isFired && transform.root.tag == myTag) {

			// This check runs after the stop check, so once the countdown passes zero, runSpeed
			// overrides the zero speed set above on every frame.
			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0) {
				agent.destination = finalDestination.transform.position;
				anim1.SetBool ("isAttack", true);
				anim1.SetBool ("isWalk", true);
				agent.speed = runSpeed;
			}

		}
	}
}
