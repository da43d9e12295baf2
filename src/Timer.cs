using UnityEngine;

/// <summary>
/// The fire-rate gate on GunFireScript's timer prefab. Toggle answers true once the duration has
/// passed since StartTimer or since its last true, and starts counting again; scaled time.
/// </summary>
public class Timer : MonoBehaviour {

	private float duration;
	private float startTime;

	public void SetTimeDuration (float seconds) {
		duration = seconds;
	}

	public void StartTimer () {
		startTime = Time.time;
	}

	public bool Toggle () {
		if(Time.time - startTime >= duration)
		{
			startTime = Time.time;
			return true;
		}
		return false;
	}
}
