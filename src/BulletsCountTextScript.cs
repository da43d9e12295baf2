/*
 * Shows how many rounds the current gun has left. When the clip is empty it pulses the counter and
 * shows a reload hint, and clears both once rounds are available again.
 */
using UnityEngine;

public class BulletsCountTextScript : MonoBehaviour {
	public GameObject bulletsCountContainer;
	public TextMesh bulletCountText;
	public GameObject reloadTextAnimation;

	int fireCount;
	bool animationStarted;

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
		fireCount ++;
	}
	
	// Update is called once per frame
	void Update () {

		// For example, ClipSize 8 with 3 rounds fired shows "x 5"; MainGame.Instance.CurrentGun
		// must be set before this runs.
		bulletCountText.text = "x "+(MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired);

		float scale = .9f;

		if(MainGame.Instance.CurrentGun.ClipSize - MainGame.Instance.CurrentGun.NumberOfBulletsFired <= 0){
			// The punch loops on its own, so the flag starts it once per empty clip instead of
			// every frame.
			if(!animationStarted){
				iTween.PunchScale(bulletsCountContainer,iTween.Hash("x",scale, "y",scale , "z", scale,"looptype","loop","speed",4));
				animationStarted = true;

				reloadTextAnimation.SetActive(true);
			}
		}
		else{
			reloadTextAnimation.SetActive(false);
			scale = 1f;
			// Runs every frame while rounds remain; it restores full scale and clears the flag so
			// the next empty clip starts the punch again.
			iTween.ScaleTo(bulletsCountContainer,iTween.Hash("x",scale, "y",scale , "z", scale));
			animationStarted = false;
		}
	}
}
