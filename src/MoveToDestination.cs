/*
 * Sends a NavMeshAgent to a destination. Within 2 units it halts the agent, removes its TireRotate
 * components and spawns enemy at genPoint two seconds later.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveToDestination : MonoBehaviour
{
	NavMeshAgent agent;
	public GameObject destination;
	bool isReached;
	public GameObject enemy;
	public GameObject genPoint;
	// Use this for initialization
	void Start ()
	{
		isReached = false;
		agent = GetComponent <NavMeshAgent>();
		agent.destination = destination.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!agent.pathPending && agent.remainingDistance < 2.0f && !isReached) {
			agent.speed = 0;
			agent.Stop(true);
			TireRotate[] tireRots = GetComponentsInChildren<TireRotate>();
            for (int i = 0; i < tireRots.Length; i++)
            {
				Destroy(tireRots[i]);
			}
			// The flag keeps the arrival branch to one run, so only one enemy is scheduled.
			isReached = true;
		
			Invoke ("Enem", 2.0f);
		}

	}
    void Enem()
    {
        Instantiate(enemy, genPoint.transform.position, Quaternion.identity);
    }
}
