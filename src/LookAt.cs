using UnityEngine;

public class LookAt : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 targetPos = target.position;
		// Aims 2 units below the target's pivot. target must be assigned.
		targetPos = new Vector3(targetPos.x,targetPos.y-2,targetPos.z);
		transform.LookAt(targetPos);
	}
}
