using UnityEngine;

/// <summary>
/// Sits on the scene object named "EventBroadcaster". Scripts subscribe to its static events, and
/// the scripts, buttons and objects of the scene raise them through its methods. Raising an event
/// with no subscriber does nothing.
/// </summary>
public class EventBroadcaster : MonoBehaviour {

	public delegate void GameEventHandler();

	#region Events
	public static event GameEventHandler SwapGun_Click_Event;
	public static event GameEventHandler BulletHitEnemy_Event;
	public static event GameEventHandler Firing_Event;
	public static event GameEventHandler Reload_ButtonClickedEvent;
	public static event GameEventHandler Enemy_killed_Event;
	public static event GameEventHandler GamePaused_Event;
	public static event GameEventHandler GameResumed_Event;
	public static event GameEventHandler AirStrikeButtonClicked_Event;
	public static event GameEventHandler HealthPackButtonClicked_Event;
	public static event GameEventHandler Enemy_Bullet_HitPlayerEvent;
	public static event GameEventHandler GameTimeOver_Event;
	public static event GameEventHandler Headshot_Event;
	public static event GameEventHandler CivilianKilled_Event;
	public static event GameEventHandler MissionStart_Event;
	public static event GameEventHandler CameraFollowShot_Event;
	public static event GameEventHandler GameOver_Event;
	public static event GameEventHandler LevelCompleted_Event;
	public static event GameEventHandler Fire_Button_Click_Event;
	public static event GameEventHandler SwapGun_Event;
	public static event GameEventHandler GunReload_Event;
	public static event GameEventHandler Popup_Event;
	#endregion

	#region Raised by scripts
	public void GameOver ()         { Raise(GameOver_Event); }
	public void LevelCompleted ()   { Raise(LevelCompleted_Event); }
	public void GamePaused ()       { Raise(GamePaused_Event); }
	public void GameResumed ()      { Raise(GameResumed_Event); }
	public void EnemyKilled ()      { Raise(Enemy_killed_Event); }
	public void CivilianKilled ()   { Raise(CivilianKilled_Event); }
	public void GameTimeOver ()     { Raise(GameTimeOver_Event); }
	public void CameraFollowShot () { Raise(CameraFollowShot_Event); }
	public void FiringEvent ()      { Raise(Firing_Event); }
	public void SwapGun ()          { Raise(SwapGun_Event); }
	public void GunReloadEvent ()   { Raise(GunReload_Event); }
	public void PopupEvent ()       { Raise(Popup_Event); }
	#endregion

	#region Raised by the scene's buttons and objects
	public void FireButtonClick ()         { Raise(Fire_Button_Click_Event); }
	public void ReloadButtonClicked ()     { Raise(Reload_ButtonClickedEvent); }
	public void SwapGunClick ()            { Raise(SwapGun_Click_Event); }
	public void AirStrikeButtonClicked ()  { Raise(AirStrikeButtonClicked_Event); }
	public void HealthPackButtonClicked () { Raise(HealthPackButtonClicked_Event); }
	public void MissionStart ()            { Raise(MissionStart_Event); }
	public void EnemyBulletHitPlayer ()    { Raise(Enemy_Bullet_HitPlayerEvent); }
	public void Headshot ()                { Raise(Headshot_Event); }
	#endregion

	void Raise (GameEventHandler handler) {
		if(handler != null)
		{
			handler();
		}
	}
}
