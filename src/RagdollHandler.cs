using UnityEngine;

public class RagdollHandler : MonoBehaviour {


	[HideInInspector]
	public bool isTarget;

	// Use this for initialization
	void Start () {
		// Kinematic while alive, so animation drives the body until a ragdoll is triggered.
		gameObject.rigidbody.isKinematic = true;
		EventBroadcaster.Firing_Event 			+=HandleFiring_Event;
		EventBroadcaster.Enemy_killed_Event 	+= HandleEnemy_killed_Event;
		EventBroadcaster.CivilianKilled_Event 	+= HandleCivilianKilled_Event;

	
	}

	void OnDestroy()
	{
		EventBroadcaster.Firing_Event 			-=HandleFiring_Event;
		EventBroadcaster.Enemy_killed_Event 	-= HandleEnemy_killed_Event;
		EventBroadcaster.CivilianKilled_Event 	-= HandleCivilianKilled_Event;

	}

	void HandleCivilianKilled_Event ()
	{
		//if target is dead, only then apply ragdoll else continue the normal mission
		if(isTarget)
		{
			RemoveComponents();
		}
	}

	void HandleEnemy_killed_Event ()
	{
		//if target is dead, only then apply ragdoll else continue the normal mission
		if(isTarget)
		{
			RemoveComponents();
		}
	}

	/// <summary>
	/// Needs Animation, NavMeshAgent and CharacterNavMeshHandler on this object. Disabling the
	/// handler also unsubscribes its events through its OnDisable.
	/// </summary>
	private void RemoveComponents()
	{
		// Turn kinematics off for all of the rigidbodies,
		// animations will no longer affect the ragdoll.
		gameObject.rigidbody.isKinematic = false;
		// Disable animations
		gameObject.GetComponent<Animation>().enabled = false;
		// Disable the NavMesh
		gameObject.GetComponent<NavMeshAgent>().enabled=false;
		// Disable the NavMeshHandler
		gameObject.GetComponent<CharacterNavMeshHandler>().enabled=false;
	}

	void HandleFiring_Event ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
}
