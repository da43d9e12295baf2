/*
 * Moves a NavMeshAgent toward a target object once a mission-start event arrives, and holds it in
 * place after a camera follow-shot event. For objects tagged Enemy, it also measures the distance
 * to the target every frame. The first time that distance drops below one unit, it calls GameOver
 * on the scene object named EventBroadcaster. Handlers are added in Start and removed in
 * OnDisable.
 */
using UnityEngine;

public class CharacterNavMeshHandler : MonoBehaviour {
	
	public GameObject target;
	NavMeshAgent agent;

	private bool isMoving = true;
	private bool isMissionStarted;

	private bool isTargetReachedDestination;
	private float distance;
	
	void Start () 
	{
		agent = GetComponent<NavMeshAgent>();

		EventBroadcaster.CameraFollowShot_Event += HandleCameraFollowShot_Event;

		EventBroadcaster.MissionStart_Event += HandleMissionStart_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.CameraFollowShot_Event -= HandleCameraFollowShot_Event;

		EventBroadcaster.MissionStart_Event -= HandleMissionStart_Event;
	}

	void HandleMissionStart_Event ()
	{
		isMissionStarted = true;
	}

	void HandleCameraFollowShot_Event ()
	{
		isMoving = false;
	}
	
	void Update () 
	{
		if((target != null) && isMoving  && isMissionStarted)
		{
			agent.destination = target.transform.position;
		}
		else
		{
			// Setting the destination to the agent's own position keeps it still. This happens
			// before the mission starts, after a follow shot, or when there is no target.
			agent.destination = this.gameObject.transform.position;
		}

		if(this.gameObject.transform.tag == "Enemy" && target != null)
		{
			distance=Vector3.Distance(this.gameObject.transform.position , target.transform.position);
			
			if(distance < 1.0f && !isTargetReachedDestination)
			{
				// The flag makes GameOver fire once per component, even if the enemy stays within
				// range on later frames.
				isTargetReachedDestination = true;
				Debug.Log("Game Over final");
				GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameOver();
			}
		}

		if(target != null && this.gameObject.transform.position == target.transform.position)
		{
			Debug.Log("Game Over final");
		}
		
	}
}
