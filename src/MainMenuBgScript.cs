using UnityEngine;

public class MainMenuBgScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Moves back and forth forever between the start x and 50, at constant speed 2.
		iTween.MoveTo(gameObject,iTween.Hash("x",50f,"speed",2f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
