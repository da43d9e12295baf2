using UnityEngine;

public class MoveEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Moves 5 units along x and back, each leg taking 3 seconds.
		iTween.MoveBy(gameObject,iTween.Hash("x",5,"looptype","pingpong","easetype","linear","time",3.0f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
