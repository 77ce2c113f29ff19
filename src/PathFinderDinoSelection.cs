/*
 * Walks the object straight at its waypoints in order at moveSpeed while turning slowly toward
 * each. While rootObj carries my_tag, reaching within minimumDistance moves on to the next
 * waypoint; passing the last sets isReached, fails the mission and stops. Once the tag changes, it
 * stops in place.
 */
using UnityEngine;

public class PathFinderDinoSelection : MonoBehaviour {
	public GameObject[] wayPoints;
	private GameObject currentWayPoint;          
	private int currentIndex;                
	public float moveSpeed;          
	public  float minimumDistance = 2f;       
	public float timeToWait = 1;     
	public string my_tag;     
	Animator anim ;

	private GameObject lvlHandler;
	private ScoreScript scoreObj;

	public GameObject rootObj;
	void OnEnable () {
		anim = GetComponent <Animator> ();
		anim.SetBool ("isAttack", true);
		lvlHandler = GameObject.Find ("LevelHandler");
		scoreObj = lvlHandler.GetComponent <ScoreScript>();
	}

	void Start () {
		currentWayPoint = wayPoints [0];
		currentIndex = 0;
	}

	void Update () {
		// The step comes before the tag check, so the frame the tag changes still moves once.
		MoveTowardWaypoint ();
		if (rootObj.transform.tag == my_tag) {
			if (Vector3.Distance (currentWayPoint.transform.position, transform.position) < minimumDistance) {
				currentIndex++;
				if (currentIndex > wayPoints.Length - 1) {
					currentIndex = 0;
					print ("Reached");

					anim.SetBool ("isReached", true);
					scoreObj.isMissionFailed = true;
					moveSpeed = 0f;
				}


				currentWayPoint = wayPoints [currentIndex];
			}
		} else {
			moveSpeed = 0f;
		}
	}

	void MoveTowardWaypoint () 
	{
		Vector3 direction = currentWayPoint.transform.position - transform.position;
	
		Vector3 velocity = direction.normalized * moveSpeed  * Time.deltaTime;
	
		transform.position += velocity;

		// At 60 fps the factor is 0.5 / 60 ≈ 0.008 of the remaining turn per frame.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction),  0.5f *  Time.deltaTime);
	}
}
