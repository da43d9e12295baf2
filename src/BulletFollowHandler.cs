/*
 * Flies a bullet toward a target position set from outside, switches its follow camera off as it
 * gets close, and reports an enemy or civilian kill once it arrives.
 */
using UnityEngine;

public class BulletFollowHandler : MonoBehaviour {

	int count;
	public float speed = 10.0f;
	[HideInInspector]
	public Vector3 targetPosition;
	bool bulletHit;
	public Camera followCamera;
	public bool isEnemy;
	// Use this for initialization
	void Start () {

		GameObject go = GameObject.Find("GameController");

		// Overwrites any Inspector value with the flag from GunFireScript on the object named
		// GameController, so that object must exist.
		isEnemy = go.GetComponent<GunFireScript>().isEnemy;

		Debug.Log("target position "+targetPosition);
		// The bullet is removed after 5 s even if it never reaches the target.
		Destroy(gameObject,5f);
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(targetPosition);
		// MoveTowards never overshoots, so the bullet lands exactly on targetPosition; at speed 10
		// and 60 fps it moves about 0.17 units per frame.
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime * speed);

		float dist = Vector3.Distance(gameObject.transform.position,targetPosition);
		if(dist < 3)
			followCamera.enabled = false;

		if(transform.position == targetPosition && !bulletHit){
			count ++;
			// Keeps the kill report to a single call, because Destroy only takes effect at the end
			// of the frame.
			bulletHit = true;
			Debug.Log("target reached"+count);

			if(isEnemy){
				GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().EnemyKilled();
			}
			else{
				GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().CivilianKilled();
			}

			Destroy(gameObject);
		}

	}

	void OnTriggerEnter(Collider other){

		Debug.Log("colloision occured");
	}
}
