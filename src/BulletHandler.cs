using UnityEngine;

public class BulletHandler : MonoBehaviour {
	public float speed = 50.0f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
		// Travels along its own -Z axis and is removed after 2 s.
		transform.Translate(0,0,Time.deltaTime * -speed);
	}
}
