/*
 * Shows the HUD when the mission starts. It handles HUD button clicks by casting a ray from the
 * HUD camera and checking the tag of what it hits. Depending on the tag, it loads SelectLevel or
 * MainMenu, or resumes the game.
 */
using UnityEngine;

using ChartboostSDK;

public class HudLayerManager : MonoBehaviour {

	public GameObject hudLayer_UI;
	public GameObject missionDescription_UI;
	public Camera    hudCamera;

	Ray ray;
	RaycastHit hit;
	void OnEnable () {
		EventBroadcaster.MissionStart_Event            += HandleMissionStart_Event;

	}

	void OnDisable ()
	{
		EventBroadcaster.MissionStart_Event            -= HandleMissionStart_Event;
	
	}
	
	void HandleMissionStart_Event ()
	{
		hudLayer_UI.SetActive(true);
		missionDescription_UI.SetActive(false);
	}

	
	// Update is called once per frame
	void Update () {
		// Acts on the button's release, so each click is handled once.
		if(Input.GetMouseButtonUp(0))
		{


			ray = hudCamera.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray , out hit))
			{
				if(hit.transform.tag == "ContinueButton")
				{
					Application.LoadLevel("SelectLevel");
				}
				if(hit.transform.tag == "HomeButton")
				{
					Application.LoadLevel("MainMenu");
				}
				if(hit.transform.tag == "ResumeButton")
				{
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameResumed();
				}
			}
		}
	}
}
