/*
 * Makes the icon of the newest unlocked level pulse in scale.
 */
using UnityEngine;

public class LevelIconAnimation : MonoBehaviour {

	public float scale = 2f;
	#region Start and Update Functions
	void Start () {
		// Level end and game over leave Time.timeScale at 0, so it is set back to 1 here.
		Time.timeScale = 1;
		// With 3 levels unlocked, only the object named "Level3Base" pulses, scaling to 2 and back
		// forever; ignoretimescale keeps it moving even when time is frozen.
		if(transform.name == "Level" + PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED) + "Base")
		{
			iTween.ScaleTo(gameObject , iTween.Hash(
				"x" , scale , 
				"y" , scale , 
				"z" , scale ,
				"easetype" , iTween.EaseType.linear,
				"looptype" , iTween.LoopType.pingPong ,
				"ignoretimescale" , true));
		}

	}
	#endregion
	#region Update Functions
	void Update () {
	
	}
	#endregion
}
