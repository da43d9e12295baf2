using UnityEngine;

public class CarMovementScript : MonoBehaviour {

	public float x_value = 600f;
	public float z_value;
	public float speed;
	public float delay = 1f;

	// Use this for initialization
	void Start () {
		// Moves relative to the start position by (x_value, 0, z_value) at speed units per second,
		// after delay seconds.
		iTween.MoveBy(gameObject,iTween.Hash("x",x_value,"z",z_value,"speed",speed,"delay",delay));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
