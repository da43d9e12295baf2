/*
 * Counts down the level time for time-based levels once per second, starting at the first
 * MissionStart event. It shows the time as mm:ss and raises GameTimeOver once when the time runs
 * out. For other level types the timer is hidden and nothing is raised.
 */
using UnityEngine;

public class GameTimeScript : MonoBehaviour {

	public TextMesh         timeText;
	public GameObject       timerContainer;

	private float           timer;
	private float           minutes;
	private float           seconds;
	private bool            isTimeOver;

	private bool            isTimerStarted;
	#region Start and Update Calls
	void Start () {
		if(MainGame.Instance.Level.LevelType == LevelType.TimeBased)
		{
			timerContainer.SetActive(true);
			timer= MainGame.Instance.Level.LevelTime;
			minutes = Mathf.Floor(timer / 60);
			// For example, LevelTime 90 gives minutes 1 and seconds 30, shown as "01:30".
			seconds= Mathf.RoundToInt(timer % 60);
			timeText.text = minutes.ToString("00") +":"+seconds.ToString("00");
		}
		else
		{
			timerContainer.SetActive(false);
		}
		// Subscribed in Start and removed in OnDisable.
		EventBroadcaster.MissionStart_Event            += HandleMissionStart_Event;
	}
	#endregion

	void OnDisable ()
	{
		EventBroadcaster.MissionStart_Event            -= HandleMissionStart_Event;
		
	}
	
	void HandleMissionStart_Event ()
	{
		InvokeRepeating("UpdateTimer", 1.0f, 1.0f);
		
	}

	void UpdateTimer () {
		if(MainGame.Instance.Level.LevelType == LevelType.TimeBased)
		{
			if(timer > 0)
			{
				// The tick that takes timer from 1 to 0 shows "00:00"; the next tick raises
				// GameTimeOver, and isTimeOver keeps it from being raised again.
				timer --;
				minutes = Mathf.Floor(timer / 60);
				seconds= Mathf.RoundToInt(timer % 60);
				
				timeText.text = minutes.ToString("00") +":"+seconds.ToString("00");
			}
			else
			{
				if(!isTimeOver)
				{
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameTimeOver();
					isTimeOver = true;
				}	
			}
		}
	}
}
