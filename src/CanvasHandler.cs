/*
 * Hides the level description popup when the mission starts, and logs the name of the UI Button
 * passed to TestCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasHandler : MonoBehaviour {
	public GameObject levelDescriptionPopup;

	public void TestCanvas (Button button) {

		Debug.Log(button.name.ToString());
	}

	void OnEnable(){
		EventBroadcaster.MissionStart_Event += HandleMissionStart_Event;
	}

	void OnDisable(){
		EventBroadcaster.MissionStart_Event -= HandleMissionStart_Event;
	}
	void HandleMissionStart_Event ()
	{
		levelDescriptionPopup.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
