/*
 * Shows one of three popups in response to broadcast events: game over, pause and level completed
 * each show their own popup, and resume hides all of them. Handlers are added in OnEnable and
 * removed in OnDisable, so a disabled manager ignores these events.
 */
using UnityEngine;

public class PopUpsManager : MonoBehaviour {
	
	private enum PopupType{GameOver,GamePaused,LevelCompleted};
	public GameObject gameOverPopup;
	public GameObject gamePausedPopup;
	public GameObject levelCompletedPopup;
	
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		EventBroadcaster.GameOver_Event 		+= HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event 		+= HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event 	+= HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event 		+= HandleGameResumed_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.GameOver_Event 		-= HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event 		-= HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event 	-= HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event 		-= HandleGameResumed_Event;
	}

	void HandleLevelCompleted_Event ()
	{
		ShowPopup(PopupType.LevelCompleted);
	}

	void HandleGamePaused_Event ()
	{
		ShowPopup(PopupType.GamePaused);
	}

	void HandleGameOver_Event ()
	{
		ShowPopup(PopupType.GameOver);
	}

	void HandleGameResumed_Event ()
	{
		DisableAllPopups();
	}

	
	void ShowPopup(PopupType type)
	{
		// Hiding all popups first means a new popup replaces the current one, for example pause
		// shown over game over, instead of stacking on top of it.
		DisableAllPopups();
		
		switch(type)
		{
		case PopupType.GameOver:
			gameOverPopup.SetActive(true);
			break;
		case PopupType.GamePaused:
			gamePausedPopup.SetActive(true);
			break;
		case PopupType.LevelCompleted:
			levelCompletedPopup.SetActive(true);
			break;
		
		}
	}
	
	//disable all popups
	void DisableAllPopups()
	{
		gameOverPopup.SetActive(false);
		gamePausedPopup.SetActive(false);
		levelCompletedPopup.SetActive(false);
	}
}
