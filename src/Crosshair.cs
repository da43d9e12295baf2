/*
 * Briefly enlarges the crosshair on every shot, then shrinks it back to normal size.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

	public float scale = 2;
	public float time = 0.07f;
	// Use this for initialization
	void Start () {
		
	}

	void OnEnable(){
		EventBroadcaster.Firing_Event += HandleFiring_Event;
	}
	
	void OnDisable(){
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
	}

	void HandleFiring_Event ()
	{
		// Grows to 2x over 0.07 s; iTween then calls ResetCrosshair by name on this object, which
		// returns the crosshair to 1x over 0.1 s.
		iTween.ScaleTo(transform.gameObject,iTween.Hash("x",scale, "y",scale , "z", scale,"time",time
		                                                ,"oncomplete","ResetCrosshair"));
	}
	
	public void ResetCrosshair(){
		iTween.ScaleTo(transform.gameObject,iTween.Hash("x",1f, "y",1f , "z", 1f,"time",0.1f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
