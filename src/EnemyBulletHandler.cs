using UnityEngine;

public class EnemyBulletHandler : MonoBehaviour {

	public float speed = 2f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject,2f);
	}
	
	// Update is called once per frame
	void Update () {
		// Travels along world -Z whatever its rotation, for 2 s.
		transform.position += Vector3.back * Time.deltaTime * speed;
	}
}
