/*
 * Each frame sends the agent toward the target's current position, so its path follows a moving
 * target.
 */
using UnityEngine;

public class PlayerNavMeshHandler : MonoBehaviour {
	
	NavMeshAgent agent;
	public Transform target;

	
	
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		
	}
	
	void Update () 
	{
		agent.destination=target.position;
	}
}
