/*
 * Finds the object named First Person Controller at Start. Each frame, it stops the NavMeshAgent
 * when the ZombieHandler on the same object is in the attack or die state, and stopMoving records
 * that this happened.
 */
using UnityEngine;

public class NavMeshHandler : MonoBehaviour {

	NavMeshAgent agent;
	private GameObject target;
	private bool stopMoving;


	// Use this for initialization
	void Start () 
	{
		target = GameObject.Find("First Person Controller");
		agent = GetComponent<NavMeshAgent>();

	}

	
	void Awake()
	{
	}
	
	void OnDisable()
	{
	}



	
	void Update () 
	{
		
		if((target != null) && !stopMoving)
		{
		}
		
		if(gameObject.GetComponent<ZombieHandler>().zombieState == ZombieState.attack || gameObject.GetComponent<ZombieHandler>().zombieState == ZombieState.die)
		{
			stopMoving = true;
			agent.Stop();
		}
	}
}
