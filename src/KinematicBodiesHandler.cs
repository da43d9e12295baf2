/*
 * Keeps a character's rigidbodies kinematic until a kill event arrives, then hands them to
 * physics, but only on the body that was shot.
 */
using UnityEngine;

public class KinematicBodiesHandler : MonoBehaviour {
	[HideInInspector]
	public  bool  isTarget;
	
	private Rigidbody[] components;
	#region Start Function
	void Start () {
	
		// Kinematic bodies ignore forces and move only with their transforms.
		components = transform.GetComponentsInChildren<Rigidbody>();
		for(int i=0;i<components.Length;i++)
		{
            components[i].isKinematic = true;
		}

		// Subscribed in Start and removed in OnDestroy, matching the object's lifetime.
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
		EventBroadcaster.CivilianKilled_Event += HandleCivilianKilled_Event;
	}

	void OnDestroy ()
	{
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
		EventBroadcaster.CivilianKilled_Event -= HandleCivilianKilled_Event;
	}
	
	void HandleCivilianKilled_Event ()
	{
		// Kill events reach every character, so isTarget, which GunFireScript sets on the shot
		// body, limits the change to that one.
		if(isTarget)	
		{
			RemoveKinematics();
		}
	}

	void HandleEnemy_killed_Event ()
	{
		if(isTarget)	
		{
			RemoveKinematics();
		}
	}

	void RemoveKinematics ()
	{
		if(isTarget)
		{
			// The children are fetched again, so any rigidbody added since Start is included.
			components = transform.GetComponentsInChildren<Rigidbody>();

	    	for(int i=0;i<components.Length;i++)
			{
	            components[i].isKinematic = false;
			}
		}
	}
	#endregion

	#region Update Function
	void Update () {
	
	}
	#endregion
}
