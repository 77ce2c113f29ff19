/*
 * Drives a NavMesh enemy that idles or walks, stops near its agent destination, and after a shot
 * runs toward a final destination. Awake chooses the Animator or legacy Animation path from
 * anim_Type and sets the starting speed. Update then checks arrival and counts down once
 * Gun.isFired is set. It hands control to the script named by scriptToEnable and disables itself.
 * MoveTowardWaypoint also slides the transform straight toward target, separately from the agent.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Marker attribute limited to methods; its constructor ignores the type it is given.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
public class MaleEnemy_level2AI : MonoBehaviour
{
	public float speed;
	public float runSpeed;
	public enum AnimType
	{
		Anim_Animator , Anim_Animation
	}
	public enum EnemyType
	{
		IdleEnemy , WalkingEnemy
	}
	public float timeToWait = 1.0f;
	GameObject[] patrolPoints;
	NavMeshAgent agent;

	public string PointsTag;
	public GameObject finalDestination;
	public string myTag;
	public string scriptToEnable;
	public GameObject animatorObj;
	public GameObject my_boss;
	public string idleAnimationName;
	public string walkAnimationName;
	public string runAnimationName;
	Animator anim1;
	Animation anim2;
	public float animationSpeed = 1f;
	public GameObject target;
	public float moveSpeed;
	public float minimumDistance = 2f;
	public AnimType anim_Type;
	public EnemyType enemy_type;

	void Awake()
	{
		patrolPoints = GameObject.FindGameObjectsWithTag (PointsTag);
		// The agent is read from the root object, so this script can sit on a child such as the
		// model.
		agent = transform.root.GetComponent<NavMeshAgent> ();
		agent.speed = speed;
		if (anim_Type == AnimType.Anim_Animator) {
			
			anim1 = GetComponent<Animator> ();
			if (enemy_type == EnemyType.WalkingEnemy) {
				anim1.SetBool ("isWalk", true);
				print ("walk");
			} else if (enemy_type == EnemyType.IdleEnemy) {
				agent.speed = 0;
			}
		} else if (anim_Type == AnimType.Anim_Animation) {
			
			anim2 = GetComponent<Animation> ();
			if (enemy_type == EnemyType.WalkingEnemy) {
				anim2.CrossFade (walkAnimationName);
				print ("walk");
			} else if (enemy_type == EnemyType.IdleEnemy) {
				agent.speed = 0;
				anim2.CrossFade (idleAnimationName);
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Waits until the path is computed before using remainingDistance. Within 3 units the
		// enemy halts and plays its meeting or idle state.
		if (!agent.pathPending && agent.remainingDistance < 3) {
			if (anim_Type == AnimType.Anim_Animator) {
                anim1.SetBool("isStartMeeting", true);
                agent.speed = 0;
            } else if (anim_Type == AnimType.Anim_Animation) {
				anim2.CrossFade(idleAnimationName);
                agent.speed = 0;
            }
		}
		// Runs only when the root tag matches myTag. timeToWait counts down per frame, so 1.0 s at
		// 60 fps reaches zero after about 60 frames.
		if (Gun.isFired && transform.root.tag == myTag) {
			timeToWait -= Time.deltaTime;

			if (timeToWait <= 0.0f) {
				agent.destination = finalDestination.transform.position;
				(GetComponent (scriptToEnable) as MonoBehaviour).enabled = true;
				// Once disabled, this component gets no further Update calls, though the rest of
				// this frame still runs the run setup below.
				GetComponent<MaleEnemy_level2AI> ().enabled = false;
				if (anim_Type == AnimType.Anim_Animator) {					
					anim1.SetBool ("isAttack", true);
					anim1.SetBool ("isWalk", true);
					agent.speed = runSpeed;
				} else if (anim_Type == AnimType.Anim_Animation) {
					anim2.CrossFade(runAnimationName);
					agent.speed = runSpeed;
				}
			}
			agent.destination = finalDestination.transform.position;
		}

		if (transform.root.tag == myTag) {
						MoveTowardWaypoint ();
			// Inside minimumDistance the direct slide stops. Outside it, moveSpeed goes back to a
			// fixed 4. Either change only affects the next frame's move, because
			// MoveTowardWaypoint has already run this frame.
			if (Vector3.Distance (target.transform.position, transform.position) < minimumDistance) {
							moveSpeed = 0;
						
			} else {
				if (anim_Type == AnimType.Anim_Animator) {
           		     anim1.SetBool ("isStartMeeting", false);
                } else {
					anim2.CrossFade(walkAnimationName);
				}
                moveSpeed = 4f;
            }
		}
	}
	/// <summary>
	/// Moves the transform directly, apart from the NavMeshAgent, by moveSpeed × deltaTime along
	/// the normalized direction. At 4 and 0.02 s that is 0.08 units.
	/// </summary>
	void MoveTowardWaypoint ()
	{
		if (target != null) {
			Vector3 direction = target.transform.position - transform.position;
			Vector3 step = direction.normalized * moveSpeed * Time.deltaTime;
			transform.position += step;
		}
	}


}
