/*
 * Drives an animal's NavMeshAgent between random points tagged PointsTag, playing walk or idle
 * clips through the legacy Animation component. Attacking animals hand over at once to the
 * component named by scriptToEnable. The others switch to it once Gun.isFired is true and
 * timeToWait has run out, provided the root object is tagged Dino.
 */
using UnityEngine;

public class WalkRandom : MonoBehaviour {
    public float speed;
    
    GameObject[] patrolPoints;
    
    UnityEngine.AI.NavMeshAgent agent;
    public string PointsTag;
    Animation anim;
   
    public string scriptToEnable;
    public GameObject animatorObj;
    public string idleAnimationName;
    public string walkAnimationName; 
    public float animationSpeed = 1f;

    public enum AnimalType
    {
        IdleAnimal,WalkingAnimal,AttackingAnimal
    }
    public AnimalType animalType;
    public float timeToWait=1f;

	void Start ()
    {
        if (animalType == AnimalType.AttackingAnimal)
        {
            // Disabling this component here also keeps Update, which needs agent and patrolPoints,
            // from running for attacking animals.
            EnableScriptsToAttack();
        }
        else
        {
            anim = animatorObj.GetComponent<Animation>();
            patrolPoints = GameObject.FindGameObjectsWithTag(PointsTag);
            agent = transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>();
            agent.speed = speed;
            agent.destination = patrolPoints[Random.Range(0, patrolPoints.Length)].transform.position;
            if (animalType == AnimalType.WalkingAnimal)
            {
                anim.CrossFade(walkAnimationName);
                print("walk");
                // Integer ranges exclude the upper bound. The first switch comes after 7 to 12
                // seconds, then repeats at one fixed interval of 5 to 14 seconds chosen here.
                InvokeRepeating("SwitchinhAnimationForWalking", Random.Range(7, 13), Random.Range(5, 15));
            }
            if (animalType == AnimalType.IdleAnimal)
            {
                agent.speed = 0;
                anim.CrossFade(idleAnimationName);
            }
        }
      
	}
	void Update ()
    {
        // Within 3 units of the current target, a new random patrol point is chosen, which may be
        // the same one.
        if (agent.remainingDistance < 3f)
        {
            agent.destination = patrolPoints[Random.Range(0, patrolPoints.Length)].transform.position;
        }
        if (Gun.isFired)
        {
            if (transform.root.tag == "Dino")
            {
                // Counts down frame time only while Gun.isFired is true. With the default of 1,
                // the handover happens about a second after the flag turns on.
                timeToWait -= Time.deltaTime;
                if (timeToWait <= 0f)
                {
                    (GetComponent(scriptToEnable) as MonoBehaviour).enabled = true;
                    GetComponent<WalkRandom>().enabled = false;
                }
            }
        }
	}
    void SwitchinhAnimationForWalking()
    {
        if (Gun.isFired)
        {
            CancelInvoke("SwitchinhAnimationForWalking");          
        }
        else
        {
            // Range(4, 7) gives 4, 5 or 6, so each tick idles with a one-in-three chance and walks
            // otherwise.
            int randomValue = Random.Range(4, 7);
            if (randomValue == 5)
            {
                anim.CrossFade(idleAnimationName);
                agent.speed = 0;
            }
            else
            {
                //walk animation        
                anim.CrossFade(walkAnimationName);
                agent.speed = speed;
            }
        }
    }
    void EnableScriptsToAttack()
    {
        (GetComponent(scriptToEnable) as MonoBehaviour).enabled = true;
        GetComponent<WalkRandom>().enabled = false;
    }
}
