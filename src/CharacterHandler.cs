/*
 * Reacts to game events. It freezes the walk animation when a follow shot starts; on each shot it
 * speeds up the navigation agent and casts a ray from the Spawner object.
 */
using UnityEngine;

public class CharacterHandler : MonoBehaviour {

	GameObject spawner;
	bool isDead;
	Ray ray;
	RaycastHit hit;
	bool isAttacking;
	GameObject player;
	float distance;
	int rand;

	int enemyHealth = 5;

	// Use this for initialization
	void Start () {
	}

	void Awake(){
		// Needs an object named Spawner in the scene; its forward direction aims the raycast.
		spawner = GameObject.Find("Spawner");
	}

	void OnEnable(){
		EventBroadcaster.Firing_Event += HandleFiring_Event;		
		EventBroadcaster.CameraFollowShot_Event += HandleCameraFollowShot_Event;		
	}

	void OnDisable(){
		EventBroadcaster.Firing_Event -= HandleFiring_Event;		
		EventBroadcaster.CameraFollowShot_Event -= HandleCameraFollowShot_Event;				
	}

	void HandleCameraFollowShot_Event ()
	{
		// Uses the legacy Animation component; a speed of 0 holds the clip on its current frame.
		animation["Move_Walk225"].speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {
			
		
	}

	void HitPlayer(){
	}

	void HandleFiring_Event()
	{
		Debug.Log("change animation");

		// Set on every shot, before and regardless of the isDead check.
		GetComponent<NavMeshAgent>().speed = 2.5f;

		if(!isDead){
				// TransformDirection(Vector3.forward) is the spawner's forward axis; the object
				// hit is then compared with this one.
				if(Physics.Raycast(spawner.transform.position, spawner.transform.TransformDirection(Vector3.forward), out hit)){
					
					Debug.Log(hit.collider.transform.name);

					if(hit.transform.gameObject == gameObject)
					{	
						if(!isDead){
						}

					}
				}
		}		

	}


	public void DieEnemy()
	{
	}
}
