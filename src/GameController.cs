/*
 * Runs one level of a shooter from scene start to its end. It resets the shared game state in
 * MainGame, builds the list of unlocked guns and shows the first one, then reacts to events raised
 * through EventBroadcaster. The firing, reload and swap handlers keep the current gun's shot count
 * and model in step. The hit, kill, headshot and store-item handlers update the player and the
 * lifetime totals kept in PlayerPrefs. Game over and level completion both wait three seconds of
 * scaled time, then freeze time with Time.timeScale = 0 and broadcast the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class GameController : MonoBehaviour {
	public GameObject[]   guns;
	public GameObject     enemy_Prefab;
	
	/// <summary>
	/// Gun types whose Gun entry in MainGame.GunsDictionary is unlocked, in dictionary order;
	/// filled by InitializeAvailableGuns and cycled by HandleSwapGun_Click_Event.
	/// </summary>
	private List<GunType> availableGuns;
	/// <summary>
	/// Index into availableGuns of the gun in use; it starts at 0, matching the gun
	/// InitializeGameValues selects.
	/// </summary>
	private int           availableGunIndex;
	private int           enemyKilledCount;
	
	private int           enemiesGeneratedCount;

	public TextMesh       airstrikeCounterText;
	public TextMesh       healthkitCounterText;

	public GameObject[]   enemiesPrefabs;
	public Transform[]    levelPositions;
	public GameObject     onScreenBlood;
	public GameObject	  wanted;
	/// <summary>
	/// The scene object of the gun in use, picked from guns by tag in SetCurrentGun.
	/// </summary>
	[HideInInspector]
	public                GameObject    gun;
	#region Start Functions
	void Start () {
		// An interstitial ad is shown each time the level scene starts, whatever ManageAds decides
		// below.
		CBExternal.showInterstitial(CBLocation.Default);
		GameObject wantedBig = GameObject.Find("WantedBig");
		wanted.GetComponent<SpriteRenderer>().sprite = wantedBig.GetComponent<SpriteRenderer>().sprite;
		// A finished level or a game over leaves Time.timeScale at 0, so it is set back to 1 here.
		Time.timeScale = 1;

		iTween.CameraFadeAdd();
		// Fades the camera in from a half-dark overlay over one second.
		iTween.CameraFadeFrom(0.5f,1);

		MainGame.Instance.Game.isGamePaused = false;
		// The level's settings are looked up by the current level key; a key missing from
		// LevelsDictionary throws here.
		MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel];
		// The coroutine body runs at once up to its single yield, so flags, store items, guns and
		// health are set before Start returns.
		StartCoroutine(InitializeGameValues());
		ManageAds();
	}

	void ManageAds ()
	{
		if(!MainGame.Instance.Game.isRemovedAds)
		{
			AdMob.StartAdMob();
		}

	}
	void Awake () {

	}
	#endregion
	void OnEnable () {

		// Every subscription here is removed in OnDisable, so a disabled or destroyed controller
		// stops receiving events.
		EventBroadcaster.SwapGun_Click_Event           += HandleSwapGun_Click_Event;
		EventBroadcaster.BulletHitEnemy_Event          += HandleBulletHitEnemy_Event;
		EventBroadcaster.Firing_Event                  += HandleFiring_Event;
		EventBroadcaster.Reload_ButtonClickedEvent     += HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event            += HandleEnemy_killed_Event;
		EventBroadcaster.GamePaused_Event              += HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event             += HandleGameResumed_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event  += HandleAirStrikeButtonClicked_Event;
		EventBroadcaster.HealthPackButtonClicked_Event += HandleHealthPackButtonClicked_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent   += HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.GameTimeOver_Event            += HandleGameTimeOver_Event;
		EventBroadcaster.Headshot_Event					+= HandleHeadshot_Event;
		EventBroadcaster.CivilianKilled_Event 			+= HandleCivilianKilled_Event;
	}

	void HandleCivilianKilled_Event ()
	{
		// A civilian kill ends the game the same way as running out of time, after the delay in
		// GameOverCoroutine.
		GameOver();
	}

	void HandleHeadshot_Event ()
	{
		// Lifetime headshot total; GetInt gives 0 for a key never set, so the first headshot
		// stores 1.
		int headShots = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS);
		headShots = headShots+1;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS , headShots);
		PlayerPrefs.Save();
	}
	#region Disable Event Handlers
	void OnDisable () {
		EventBroadcaster.SwapGun_Click_Event           -= HandleSwapGun_Click_Event;
		EventBroadcaster.BulletHitEnemy_Event          -= HandleBulletHitEnemy_Event;
		EventBroadcaster.Firing_Event                  -= HandleFiring_Event;
		EventBroadcaster.Reload_ButtonClickedEvent     -= HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event            -= HandleEnemy_killed_Event;		
		EventBroadcaster.GamePaused_Event              -= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event             -= HandleGameResumed_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event  -= HandleAirStrikeButtonClicked_Event;
		EventBroadcaster.HealthPackButtonClicked_Event -= HandleHealthPackButtonClicked_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent   -= HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.GameTimeOver_Event            -= HandleGameTimeOver_Event;
		EventBroadcaster.Headshot_Event					-= HandleHeadshot_Event;
		EventBroadcaster.CivilianKilled_Event			-= HandleCivilianKilled_Event;
	}
	#endregion

	void HandleGameTimeOver_Event ()
	{
		GameOver();
	}
	
	/// <summary>
	/// Damage is subtracted before the check, so health can go below zero; any value at or under
	/// zero starts game over, once.
	/// </summary>
	void HandleEnemy_Bullet_HitPlayerEvent ()
	{
		StartCoroutine("ShowOnScreenBlood");
	
		MainGame.Instance.Player.health -= MainGame.Instance.Game.enemyDamageFactor;
		Debug.Log("Player Health : " + MainGame.Instance.Player.health);
		if(MainGame.Instance.Player.health <= 0 && !MainGame.Instance.Game.isGameOver)
		{
			MainGame.Instance.Game.isGameOver = true;
			GameOver();
		}
	}
	IEnumerator ShowOnScreenBlood ()
	{
		// The overlay is enabled first; its alpha is then snapped to 0, raised to 1 after 0.1 s
		// over 0.2 s, and faded back to 0 after 0.6 s.
		onScreenBlood.SetActive(true);
		Debug.Log("im in ");
		// Waiting zero seconds still yields, so the fades start on a later frame, after the
		// overlay is active.
		yield return new WaitForSeconds(0f);
		iTween.FadeTo(onScreenBlood ,  iTween.Hash("alpha",0, "time",0));
		iTween.FadeTo(onScreenBlood ,  iTween.Hash("alpha",1,"delay",0.1, "time",0.2));
		iTween.FadeTo(onScreenBlood ,  iTween.Hash("alpha",0,"delay",0.6));
	}
	
	IEnumerator GameOverCoroutine (float delay)
	{
		// WaitForSeconds uses scaled time, so pausing (timeScale 0) during the delay holds back
		// game over until play resumes.
		yield return new WaitForSeconds(delay);	
		Time.timeScale = 0;
		// Set here as well because the time-over and civilian-kill paths reach GameOver without
		// the health check setting it.
		MainGame.Instance.Game.isGameOver = true;
		GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameOver();
	}
	void GameOver () {
		// Each call starts its own delayed coroutine; for example, a fatal hit at 10.0 s of play
		// freezes the game at 13.0 s.
		StartCoroutine(GameOverCoroutine(3));
	}

	void LevelCompleted () {
		// Called after every enemy kill; repeat calls are stopped by the isLevelCompleted check in
		// LevelCompletedCoroutine.
		StartCoroutine(LevelCompletedCoroutine(3));
	}

	/// <summary>
	/// Only the first call to finish unlocks one more level and adds 10 coins; a later kill's call
	/// ends once the level is completed.
	/// </summary>
	IEnumerator LevelCompletedCoroutine (float delay)
	{
		Debug.Log("Level completd called");
		yield return new WaitForSeconds(delay);	
		if(MainGame.Instance.Game.isLevelCompleted)
			yield break;
		GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().LevelCompleted();
		MainGame.Instance.Game.isLevelCompleted = true;
		Time.timeScale = 0;

		// levelsUnlocked goes up by one, for example from 3 to 4, and is saved; LevelIconAnimation
		// reads this key to choose which icon pulses.
		MainGame.Instance.Game.levelsUnlocked++;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED,MainGame.Instance.Game.levelsUnlocked);
		
		MainGame.Instance.Player.coins += 10;
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS , MainGame.Instance.Player.coins);
		PlayerPrefs.Save();
	}
	
	void HandleAirStrikeButtonClicked_Event ()
	{
		// The count is lowered and written back first, so SetPlayerAssets, which rereads both
		// counts from PlayerPrefs, shows the new value.
		MainGame.Instance.Player.storeItems[ItemType.Airstrike].count--;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT , MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
		
		// Lifetime airstrike total, kept apart from the remaining count above; a missing key reads
		// as 0.
		int totalAirstrikesUsed = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES);
		totalAirstrikesUsed = totalAirstrikesUsed+1;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES , totalAirstrikesUsed);
		
		PlayerPrefs.Save();
		SetPlayerAssets();
	}
	void HandleHealthPackButtonClicked_Event ()
	{
		// Only the remaining kit count changes here; HealthBarController restores health on the
		// same event.
		MainGame.Instance.Player.storeItems[ItemType.HealthKit].count--;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT , MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
		SetPlayerAssets();
	}	

	void HandleGameResumed_Event ()
	{
		MainGame.Instance.Game.isGamePaused = false;
		// Time.timeScale 1 restarts scaled time, so timers, physics and WaitForSeconds delays run
		// again.
		Time.timeScale = 1;
	}
	
	void HandleGamePaused_Event ()
	{
		MainGame.Instance.Game.isGamePaused = true;
		// Time.timeScale 0 stops scaled time, but Update still runs, so Escape and HUD clicks keep
		// working.
		Time.timeScale = 0;
	}

	void HandleEnemy_killed_Event ()
	{
		// enemyKilledCount covers this level only; the PlayerPrefs total below spans all levels.
		enemyKilledCount++;
		int totalEnemyKilled = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED);
		totalEnemyKilled = totalEnemyKilled+1;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED , totalEnemyKilled);

		LevelCompleted();
	}
	IEnumerator InitializeNewEnemy ()
	{
		yield return new WaitForSeconds(5);
		Instantiate(enemy_Prefab , Vector3.zero , transform.rotation);
	}

	#region Gun Functionalities
	void HandleReload_ButtonClickedEvent ()
	{
		// Reloading with no shots fired does nothing and raises no GunReloadEvent.
		if(MainGame.Instance.GunsDictionary[MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired != 0)
		{
			MainGame.Instance.GunsDictionary[MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired = 0;
			MainGame.Instance.UpdateCurrentGun();
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GunReloadEvent();
		}
	}
	void HandleFiring_Event ()
	{
		// One shot is counted per Firing_Event; GunFireScript stops firing once this count reaches
		// the gun's ClipSize, until a reload sets it back to 0.
		MainGame.Instance.GunsDictionary[MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired++;
		MainGame.Instance.UpdateCurrentGun();
	
	}
	void HandleBulletHitEnemy_Event ()
	{
		
	}

	void SetCurrentGun (GunType currentGun) {
		MainGame.Instance.SetCurrentGun(currentGun);

		// Every gun object is hidden; the one whose tag equals the current gun type's name is kept
		// in gun and shown again, and if no tag matches, gun keeps its earlier object.
		if(guns != null)
		{
			for(int i=0;i<guns.Length;i++)
			{
				guns[i].SetActive(false);
				if(guns[i].transform.tag == MainGame.Instance.CurrentGun.Type.ToString())
				{
					gun = guns[i];
				}
			}
			gun.SetActive(true);
		}
		
	}
	void HandleSwapGun_Click_Event () {
		// Cycles through the unlocked guns and wraps around; with 3 guns, index 2 becomes 3, which
		// is reset to 0.
		availableGunIndex ++;

		if(availableGunIndex >= availableGuns.Count)
		{
			availableGunIndex = 0;
		}

		SetCurrentGun(availableGuns[availableGunIndex]);
		// The broadcast comes after MainGame's current gun has changed, so listeners see the new
		// gun.
		GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().SwapGun();
	}
	#endregion
	IEnumerator InitializeGameValues ()
	{		
		MainGame.Instance.Game.isGamePaused    = false;
		MainGame.Instance.Game.isGameOver      = false;
		MainGame.Instance.Game.isLevelCompleted= false;
		SetPlayerAssets();
		InitializeAvailableGuns();
		// Indexing availableGuns[0] needs at least one unlocked gun; with none, this line throws.
		SetCurrentGun(availableGuns[0]);
		// Health starts full, at totalHealth, on every level.
		MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;
		yield return 0;
	}
	void SetPlayerAssets ()
	{
		MainGame.Instance.Player.storeItems[ItemType.Airstrike].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT);
		MainGame.Instance.Player.storeItems[ItemType.HealthKit].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT);
		
		airstrikeCounterText.text = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();
		healthkitCounterText.text = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();
	}

	#region Enemy Initalization
	void InitializeEnemies ()
	{
		// Spawns at most Level.NumberOfEnemies enemies, each a random prefab at a random level
		// position; the int form of Random.Range excludes its upper bound, so every index stays in
		// range.
		if(enemiesGeneratedCount < MainGame.Instance.Level.NumberOfEnemies)
		{
			Instantiate(enemiesPrefabs[Random.Range(0,enemiesPrefabs.Length)] , levelPositions[Random.Range(0,levelPositions.Length)].position  , transform.rotation);
			enemiesGeneratedCount++;
		}
	}
	#endregion

	void InitializeAvailableGuns ()
	{
		MainGame.Instance.InitializeGuns();
		availableGuns = new List<GunType>();
		// A null or empty dictionary leaves availableGuns empty.
		if(MainGame.Instance.GunsDictionary != null && MainGame.Instance.GunsDictionary.Count > 0)
		{
			foreach(KeyValuePair<GunType , Gun> item in MainGame.Instance.GunsDictionary)
			{
				if(!item.Value.IsLocked)
				{
					availableGuns.Add(item.Value.Type);
				}
			}
		}
	}
	
	void Update () {
		// On Android the back button arrives as Escape, so it pauses the game too.
		if(Input.GetKeyDown(KeyCode.Escape))
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GamePaused();
	}
}
