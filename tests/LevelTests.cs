/*
 * Plays levels through the host's commands and checks the scene, the saved prefs and the log after
 * each step. Most tests boot GameLoad and open Scene1. They then aim, fire, send EventBroadcaster
 * messages or tap buttons, with simulated waits between steps so that clocks and fire-rate gates
 * run. Prefs set before a scene loads are what that level shows when it starts. A handler added to
 * an EventBroadcaster event is removed again within the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Each use is one attempt to fire, and the current gun's fire-rate gate may refuse it.
	/// </summary>
	const string Fire = "send EventBroadcaster FireButtonClick";

	// Level 1 in Scene1, past the first second, when the fire-rate gate first opens.
	static void Play()
	{
		Open("Scene1", 1.1f);
	}

	/// <summary>
	/// The bar shows health as its x scale, so 90 of 100 health gives 0.9.
	/// </summary>
	static float Bar { get { return Find("HealthBar").transform.localScale.x; } }

	[Fact]
	public void LevelStartShowsTheLevelsData()
	{
		// currenLevel is set before the load, so Scene2 builds level 2: its environment, its gun
		// and its target picture.
		MainGame.Instance.Game.currenLevel = 2;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, 3);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, 4);
		Run("load Scene2", "wait 0.1");
		Assert.Same(Find("WantedBig").GetComponent<SpriteRenderer>().sprite, Find("Wanted").GetComponent<SpriteRenderer>().sprite);
		Assert.True(Active("Gun1"));
		Assert.False(Active("Gun2") || Active("Gun3"));
		Assert.Equal(100f, MainGame.Instance.Player.health);
		Assert.Equal("3", Text("AirstrikeCount"));
		Assert.Equal("4", Text("HealthkitCount"));
		Assert.Contains("Chartboost: interstitial at Default", Log);
		Assert.Contains("AdMob: banner started", Log);
		Assert.True(Active("Environment2"));
		Assert.False(Active("Environment1") || Active("Environment3"));
		// Level 2 runs a minute with ten targets, where Scene1's level runs thirty seconds with
		// five.
		Assert.Equal("01:00", Text("TimeText"));
		Assert.Equal("0/10", Text("EnemyCounterText"));
		Assert.Equal("x 8", Text("BulletCountText"));
	}

	[Fact]
	public void MissionStartShowsTheHudCountsDownAndSendsEnemiesWalking()
	{
		Open("Scene1");
		Run("send EventBroadcaster MissionStart");
		Assert.True(Active("HUD") && Active("Loading"));
		Assert.False(Active("MissionDescription") || Active("LevelDescription") || Active("StartMission"));
		// The distance is taken before any time passes, so three seconds later the enemy must be
		// more than one unit closer.
		float distance = Vector3.Distance(Find("Enemy").transform.position, Find("First Person Controller").transform.position);
		Run("wait 1");
		Assert.Equal("00:29", Text("TimeText"));
		Run("wait 2");
		Assert.Equal("00:27", Text("TimeText"));
		Assert.True(Vector3.Distance(Find("Enemy").transform.position, Find("First Person Controller").transform.position) < distance - 1);
	}

	[Fact]
	public void FireAtAWallLetsOneShotThroughPerGunSpeed()
	{
		Play();
		Run(Fire);
		Assert.Equal("x 7", Text("BulletCountText"));
		// Nothing is aimed at, so the shot hits the wall, and the dust is placed where the ray
		// meets it, 19.5 along z.
		Assert.Equal(19.5f, Find("ConcreteDust").transform.position.z, 3);
		Assert.True(Active("Cartridge") && Active("MuzzleFlash") && Active("Bullet"));
		Assert.True(Find("Gun1").animation.isPlaying);
		Assert.Equal(2.5f, Find("Enemy").GetComponent<NavMeshAgent>().speed);
		// A shot straight after the first and the wait after it leave the count at 7. Only the
		// shot a full second after the first passes, leaving 6.
		Run(Fire, "wait 0.5");
		Assert.Equal("x 7", Text("BulletCountText"));
		Assert.False(Find("Gun1").animation.isPlaying);
		Run("wait 0.5", Fire);
		Assert.Equal("x 6", Text("BulletCountText"));
	}

	[Fact]
	public void AnEmptyClipIgnoresFireAndShowsTheReloadPrompt()
	{
		Play();
		// Eight shots a second apart pass the gate each time and empty Gun1's clip of 8.
		for (int i = 0; i < 8; i++) Run(Fire, "wait 1");
		Assert.Equal("x 0", Text("BulletCountText"));
		Assert.True(Active("ReloadText"));
		// Cartridges are counted before the refused shot, so an empty gun must spawn none and keep
		// NumberOfBulletsFired at 8.
		int shots = Count("Cartridge");
		Run(Fire);
		Assert.Equal(shots, Count("Cartridge"));
		Assert.Equal(8, MainGame.Instance.CurrentGun.NumberOfBulletsFired);
	}

	[Fact]
	public void ReloadRefillsAClipWithShotsFiredAndLeavesAFullOneAsItIs()
	{
		// The handler is added before the scene opens, so it sees every reload. It is removed
		// before the asserts, so one failing here cannot leave it on the static event for later
		// tests.
		int reloads = 0;
		EventBroadcaster.GameEventHandler count = () => reloads++;
		EventBroadcaster.GunReload_Event += count;
		Play();
		Run("send EventBroadcaster ReloadButtonClicked");
		// A reload with a full clip raises no event; one after a shot raises exactly one and
		// refills the clip to 8.
		int whenFull = reloads;
		Run(Fire, "send EventBroadcaster ReloadButtonClicked");
		EventBroadcaster.GunReload_Event -= count;
		Assert.Equal(0, whenFull);
		Assert.Equal(1, reloads);
		Assert.Equal("x 8", Text("BulletCountText"));
		Assert.True(Find("Gun1").animation.isPlaying);
		Assert.Equal(1f, Find("Gun1").animation["Take 001"].time);
	}

	[Fact]
	public void SwapGunShowsTheNextGunWithItsFireRateAndWrapsToTheFirst()
	{
		Play();
		// With Gun2 and Gun3 still locked, a swap stays on Gun1.
		Run("send EventBroadcaster SwapGunClick");
		Assert.True(Active("Gun1"));
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED, 1);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		// The scene is loaded again so the level starts with the unlocks just saved, and the wait
		// opens the fire gate.
		Run("load Scene1", "wait 1.1", "send EventBroadcaster SwapGunClick");
		Assert.True(Active("Gun2"));
		Assert.False(Active("Gun1") || Active("Gun3"));
		// Both shots pass 0.2 s apart, so Gun2's gate is shorter than Gun1's, and 13 left after
		// two shots means a clip of 15.
		Run(Fire, "wait 0.2", Fire);
		Assert.Equal("x 13", Text("BulletCountText"));
		Run("send EventBroadcaster SwapGunClick");
		Assert.True(Active("Gun3"));
		Run("send EventBroadcaster SwapGunClick");
		// From Gun3 the next swap wraps back to Gun1.
		Assert.True(Active("Gun1"));
		Assert.Equal(GunType.Gun1, MainGame.Instance.CurrentGun.Type);
	}

	[Fact]
	public void KillingTheTargetCompletesTheLevel()
	{
		Play();
		Run("aim Enemy", Fire);
		Assert.True(Active("FollowBullet"));
		Assert.Equal("x 7", Text("BulletCountText"));
		// Three seconds on, only the hit target has loose physics bodies; the civilian's head
		// stays kinematic.
		Run("wait 3");
		Assert.False(Find("Enemy").rigidbody.isKinematic || Find("EnemyHead").rigidbody.isKinematic);
		Assert.False(Find("Enemy").animation.enabled);
		Assert.True(Find("CivilianHead").rigidbody.isKinematic);
		// One kill of five is counted and saved, and one kill is not yet enough to complete the
		// level.
		Assert.Equal("1/5", Text("EnemyCounterText"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED));
		Assert.False(Active("LevelCompletedPopup"));
		// A second shot along the same aim brings up the completed popup, with time stopped at
		// scale 0.
		Run(Fire, "wait 3");
		Assert.True(Active("LevelCompletedPopup"));
		Assert.Equal(0f, Time.timeScale);
		// After the popup, the counter shows the second kill and the level's rewards are saved:
		// two levels unlocked and 20 coins.
		Run("key Escape", "tap ResumeButton", "wait 4");
		Assert.Equal("2/5", Text("EnemyCounterText"));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(20f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
	}

	[Fact]
	public void KillingACivilianEndsTheGame()
	{
		Play();
		// Killing the civilian leaves the enemy counter at 0/5, and three seconds later the game
		// ends instead of completing.
		Run("aim Civilian", Fire, "wait 3");
		Assert.False(Find("Civilian").rigidbody.isKinematic || Find("CivilianHead").rigidbody.isKinematic);
		Assert.False(Find("Civilian").animation.enabled);
		Assert.True(Find("EnemyHead").rigidbody.isKinematic);
		Assert.Equal("0/5", Text("EnemyCounterText"));
		Run("wait 3");
		Assert.True(Active("GameOverPopup"));
		Assert.False(Active("LevelCompletedPopup"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TimeOverEndsTheGameThreeSecondsLater()
	{
		Open("Scene1");
		// The full 30 s brings the clock to 00:00.
		Run("send EventBroadcaster MissionStart", "wait 30");
		Assert.Equal("00:00", Text("TimeText"));
		// The popup is still hidden 3.5 s after the clock reads 00:00 and shows by 4.1 s.
		Run("wait 3.5");
		Assert.False(Active("GameOverPopup"));
		Run("wait 0.6");
		Assert.True(Active("GameOverPopup"));
	}

	[Fact]
	public void AnEnemyReachingThePlayerEndsTheGame()
	{
		Play();
		// Clearing the civilian's target leaves the enemy as the only walker, so the game over
		// must come from it reaching the player between 10 and 12 s.
		Find("Civilian").GetComponent<CharacterNavMeshHandler>().target = null;
		Run("send EventBroadcaster MissionStart", Fire, "wait 10");
		Assert.False(Active("GameOverPopup"));
		Run("wait 2");
		Assert.True(Active("GameOverPopup"));
		Assert.Contains("Game Over final", Log);
	}

	[Fact]
	public void HitsTakeTheEnemyDamageUntilHealthRunsOut()
	{
		Open("Scene1");
		// Each hit takes 10 of 100 health.
		Run("send EventBroadcaster EnemyBulletHitPlayer");
		Assert.True(Active("OnScreenBlood"));
		Assert.Equal(90f, MainGame.Instance.Player.health);
		Assert.Equal(0.9f, Bar, 4);
		// Nine more hits bring health to exactly 0, and the game-over popup follows within three
		// seconds.
		for (int i = 0; i < 9; i++) Run("send EventBroadcaster EnemyBulletHitPlayer");
		Assert.Equal(0f, MainGame.Instance.Player.health);
		Run("wait 3");
		Assert.True(Active("GameOverPopup"));
	}

	[Fact]
	public void HealthKitRefillsHealthAndTheBar()
	{
		Open("Scene1");
		// Two hits leave 80 health; one kit restores the full 100 and the bar's scale of 1,
		// spending one of the first run's five kits.
		Run("send EventBroadcaster EnemyBulletHitPlayer", "send EventBroadcaster EnemyBulletHitPlayer");
		Run("send EventBroadcaster HealthPackButtonClicked");
		Assert.Equal("4", Text("HealthkitCount"));
		Assert.Equal(100f, MainGame.Instance.Player.health);
		Assert.Equal(1f, Bar, 4);
	}

	[Fact]
	public void AirStrikeSpendsOneAndBlastsEachPositionInTurn()
	{
		Open("Scene1");
		// One strike is spent from the first run's five and saved at once, and the lifetime total
		// rises to 1.
		Run("send EventBroadcaster AirStrikeButtonClicked");
		Assert.Equal("4", Text("AirstrikeCount"));
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES));
		// Blasts come in turn: two after 0.2 s, then one at each transform that
		// GetComponentsInChildren returns, AirStrikePositions itself first, in that order.
		Run("wait 0.2");
		Assert.Equal(2, Count("Blast"));
		Run("wait 0.3");
		Vector3[] blasts = Object.FindObjectsOfType<GameObject>().Where(go => go.name == "Blast").Select(go => go.transform.position).ToArray();
		Assert.Equal(Find("AirStrikePositions").GetComponentsInChildren<Transform>().Select(t => t.position), blasts);
	}

	[Fact]
	public void HeadshotAddsToTheSavedTotal()
	{
		Open("Scene1");
		Run("send EventBroadcaster Headshot", "send EventBroadcaster Headshot");
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS));
	}

	[Fact]
	public void PauseResumeContinueAndHome()
	{
		Open("Scene1");
		Run("key Escape");
		Assert.True(Active("PausedPopup"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap ResumeButton");
		Assert.False(Active("PausedPopup"));
		Assert.Equal(1f, Time.timeScale);
		// Home from the pause menu loads MainMenu, and Continue on the game-over popup loads
		// SelectLevel.
		Run("key Escape", "tap HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("load Scene1", "send EventBroadcaster GameOver", "tap ContinueButton");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void PopupsSlideInAndShowTheSavedCoins()
	{
		// The coins are set before the boot, and the popup still shows 35, so the boot's first-run
		// values leave an existing coin count as it is.
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 35);
		Open("Scene1");
		Run("key Escape", "wait 0.1");
		Assert.Equal(480f, Find("Container").transform.position.x, 3);
		Assert.Equal(480f, Find("Text").transform.position.x, 3);
		Assert.Equal("35", Text("CoinsText"));
	}
}
