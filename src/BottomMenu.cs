using UnityEngine;

public class BottomMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// ignoretimescale lets the slide-in play even while the time scale is 0.
		iTween.MoveTo(transform.gameObject,iTween.Hash("y",3.7f,"ignoretimescale",true));
	}

	void Awake () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
