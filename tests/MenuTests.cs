/*
 * Tests for the boot, main menu and level-select scenes. Each test drives the game with scripted
 * commands given to Run, or opens a scene with Open, then checks the loaded scene name,
 * PlayerPrefs values, which objects are active, object positions, and text written to Log.
 * PlayerPrefs values set before a scene loads act as an earlier save. Log substrings stand in for
 * calls to ad, analytics, store and URL services.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootSavesFirstRunDefaultsAndOpensTheMenuAfterThreeSeconds()
	{
		// A wait of 2.9 then 0.2 seconds brackets the three-second switch: GameLoad is still
		// loaded just before it and MainMenu just after.
		Run("load GameLoad", "wait 2.9");
		Assert.Equal("GameLoad", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// No prefs are set beforehand, so these values are the first-run defaults written during
		// boot, and the game's levelsUnlocked is read back from them.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND));
		Assert.Equal(10f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal(5, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(5, PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT));
		Assert.Equal(1, MainGame.Instance.Game.levelsUnlocked);
		Assert.Contains("Chartboost: init", Log);
	}

	[Fact]
	public void SavedProgressSurvivesTheNextBootsDefaults()
	{
		// An airstrike count of 0 checks that a saved zero is kept rather than replaced by the
		// default of 5.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 4);
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, 55);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, 0);
		// A 0.1-second wait is enough, since these values are checked well before the three-second
		// menu switch.
		Run("load GameLoad", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(4, MainGame.Instance.Game.levelsUnlocked);
		Assert.Equal(55f, MainGame.Instance.Player.coins);
	}

	[Fact]
	public void RemovedAdsKeepTheNetworksTheMenuInterstitialAndTheBannerOff()
	{
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
		// 3.1 seconds passes the three-second switch, so the menu has loaded.
		Run("load GameLoad", "wait 3.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Active("RemoveAds"));
		// The Log checks run after leaving the menu, so they cover boot, the menu and the next
		// scene.
		Run("tap NextButton", "wait 0.1");
		Assert.DoesNotContain("Chartboost: init", Log);
		Assert.DoesNotContain("HeyZap: interstitial", Log);
		Assert.DoesNotContain("AdMob: banner started", Log);
	}

	[Fact]
	public void MenuShowsARandomBackgroundAndTheInterstitialOncePerRun()
	{
		// Loading MainMenu twice in one run checks that the interstitial is not shown again on the
		// second load.
		Run("load MainMenu", "wait 0.1", "load MainMenu", "wait 0.1");
		string sprite = Find("Background").GetComponent<SpriteRenderer>().sprite.name;
		Assert.Contains(sprite, new[] { "menu_bg1", "menu_bg2", "menu_bg3" });
		Assert.Equal(50f, Find("Background").transform.position.x);
		Assert.Contains("AdMob: banner stopped", Log);
		// Splitting on the entry gives one more piece than there are occurrences, so a length of 2
		// means it was logged exactly once.
		Assert.Equal(2, Log.Split("HeyZap: interstitial Menu").Length);
	}

	[Fact]
	public void MenuRateUsSettingsAndMoreApps()
	{
		Run("load MainMenu", "tap RateUs");
		Assert.True(Active("RateUsPopup"));
		Run("tap YesButton");
		Assert.False(Active("RateUsPopup"));
		Assert.Contains("Application.OpenURL market://details?id=" + Constants.GAME_PACKAGE_NAME, Log);
		Run("tap RateUs", "tap NoButton");
		Assert.False(Active("RateUsPopup"));
		// Escape with the popup open only closes the popup; the game must not quit.
		Run("tap RateUs", "key Escape");
		Assert.False(Active("RateUsPopup") || Engine.HasQuit);
		Run("tap SettingsButton");
		// Successive taps move the popup between x -16.5 and x -30. Escape while it is at -16.5
		// moves it to Utils.getX(-4.5f) instead of quitting.
		Assert.Equal(-16.5f, Find("SettingsPopup").transform.position.x);
		Run("tap SettingsButton");
		Assert.Equal(-30f, Find("SettingsPopup").transform.position.x);
		Run("tap SettingsButton", "key Escape");
		Assert.Equal(Utils.getX(-4.5f), Find("SettingsPopup").transform.position.x);
		Assert.False(Engine.HasQuit);
		Run("tap MoreApps");
		Assert.Contains("Application.OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Log);
		// Escape with nothing open ends the Flurry session and quits.
		Run("key Escape");
		Assert.Contains("Flurry: session ended", Log);
		Assert.True(Engine.HasQuit);
	}

	[Theory]
	[InlineData("NextButton", "Scene2")]
	[InlineData("StatsButton", "Stats")]
	[InlineData("StoreButton", "StoreGuns")]
	public void MenuButtonsLoadTheirScenes(string button, string scene)
	{
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
		Run("load MainMenu", "tap " + button);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void RemoveAdsAnswersUnpaidUnlessTheTestMakesTheStorePay()
	{
		// By default the store answers "not paid", so the button stays visible and no remove-ads
		// key is written.
		Run("load MainMenu", "wait 0.1", "tap RemoveAds");
		Assert.Contains("Store: " + Constants.GAME_PACKAGE_NAME + ".removeads was not paid", Log);
		Assert.True(Active("RemoveAds"));
		Assert.False(PlayerPrefs.HasKey(Constants.PLAYER_PREF_STORE_REMOVE_ADS));
		// AnswersPaid makes the next store answer paid, which hides the button, saves the flag and
		// stops the banner.
		Find("MainMenu").GetComponent<StoreScript>().AnswersPaid = true;
		Run("tap RemoveAds");
		Assert.False(Active("RemoveAds"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS));
		Assert.True(MainGame.Instance.Game.isRemovedAds);
		// Trim then EndsWith requires the banner stop to be the last thing logged.
		Assert.EndsWith("AdMob: banner stopped", Log.Trim());
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsAndLoadsTheChosenOne()
	{
		// Counts Popup_Event raises. The handler is removed before the later taps, so the count of
		// 1 covers only the first Level2 tap.
		int popups = 0;
		EventBroadcaster.GameEventHandler count = () => popups++;
		EventBroadcaster.Popup_Event += count;
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		Run("load SelectLevel", "wait 0.1");
		// With 2 levels unlocked, Lock1 and Lock2 are hidden and Lock3 is shown. Level 2's base is
		// scaled to 2 while level 1's stays at 1.
		Assert.False(Active("Lock1") || Active("Lock2"));
		Assert.True(Active("Lock3"));
		Assert.Equal(2f, Find("Level2Base").transform.localScale.x);
		Assert.Equal(1f, Find("Level1Base").transform.localScale.x);
		Run("tap Level2", "wait 1");
		EventBroadcaster.Popup_Event -= count;
		Assert.Equal(MainGame.Instance.LevelsDictionary[2].TargetText, Text("IntroText"));
		Assert.True(Active("Intro2") && Active("NextButton"));
		Assert.Equal(1, popups);
		// Tapping the LevelsScript object closes the intro, its text and the next button.
		Run("tap LevelsScript");
		Assert.False(Active("Intro2") || Active("NextButton") || Active("IntroText"));
		Run("tap Level2", "tap NextButton");
		Assert.Equal("Scene2", Application.loadedLevelName);
		Assert.Equal(2, MainGame.Instance.Game.currenLevel);
		Assert.Same(MainGame.Instance.LevelsDictionary[2], MainGame.Instance.Level);
		// Level 10 loads Scene3, whereas level 2 loaded Scene2.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 10);
		Run("load SelectLevel", "tap Level10", "tap NextButton");
		Assert.Equal("Scene3", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedLevelNeitherShowsItsIntroNorLoads()
	{
		Open("SelectLevel");
		// After tapping Level1 and then the locked Level5, no intro is shown, and NextButton
		// leaves the scene unchanged.
		Run("tap Level1", "wait 1", "tap Level5", "wait 1");
		Assert.Equal("", Text("IntroText"));
		Assert.False(Active("Intro1") || Active("Intro2") || Active("Intro3"));
		Run("tap NextButton");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectGoesHomeAndSwipesTheBackgroundWithinItsBounds()
	{
		// Swipes are clamped: a 500 left swipe stops the background at x -50 and a 1000 right
		// swipe stops it at 10, checked to one decimal place.
		Run("load SelectLevel", "swipe -500 0", "wait 3");
		Assert.Equal(-50f, Find("LevelsBackground").transform.position.x, 1);
		Run("swipe 1000 0", "wait 3");
		Assert.Equal(10f, Find("LevelsBackground").transform.position.x, 1);
		Run("tap HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("load SelectLevel", "key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OldLevelPickerSetsTheLevelAndLoadsEnvironment1()
	{
		// The LevelsSelction scene goes straight to Environment1 and sets the chosen level.
		Run("load LevelsSelction", "tap Level2");
		Assert.Equal("Environment1", Application.loadedLevelName);
		Assert.Same(MainGame.Instance.LevelsDictionary[2], MainGame.Instance.Level);
	}
}
