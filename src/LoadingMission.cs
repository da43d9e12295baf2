using UnityEngine;

public class LoadingMission : MonoBehaviour {


	public GameObject loading;
	public GameObject startMissionButton;

	// Use this for initialization
	void Start () {
		// Subscribed once in Start, so re-enabling this component does not subscribe it again.
		EventBroadcaster.MissionStart_Event += HandleMissionStart_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.MissionStart_Event -= HandleMissionStart_Event;
	}

	void HandleMissionStart_Event ()
	{
		loading.SetActive(true);
		startMissionButton.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
