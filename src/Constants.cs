/*
 * Holds the PlayerPrefs key names for settings, progress, currency, store items and gun unlocks,
 * plus a few static values that scripts share across scenes.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	/// <summary>
	/// All of these are static strings, so any script can use them without an instance; renaming a
	/// key leaves values saved under the old name unread.
	/// </summary>
	public static string PLAYER_PREF_PLAYING_FIRST_TIME = "playing_first_time";
	public static string PLAYER_PREF_SHARED_ON_FACEBOOK = "shared_on_facebook";
	public static string PLAYER_PREF_MAX_SCORE = "max_score";
	public static string PLAYER_PREF_SOUND = "sound";
	public static string PLAYER_PREF_MUSIC = "music";
	/// <summary>
	/// MainGame reads this key with GetFloat, unlike the int keys around it, so the value must be
	/// saved as a float.
	/// </summary>
	public static string PLAYER_PREF_COINS = "coins";
	public static string PLAYER_PREF_LEVELS = "levels";
	public static string PLAYER_PREF_STORE_REMOVE_ADS = "remove_ads";
	public static string PLAYER_PREF_HELTH_KIT_COUNT = "health_kit_count";
	public static string PLAYER_PREF_AIRSTRIKE_COUNT = "air_strike_count";
	/// <summary>
	/// MainGame reads the flag keys as ints, and only a value of 1 counts as true.
	/// </summary>
	public static string PLAYER_PREF_GUN2_UNLOCKED = "gun2_unlocked";
	public static string PLAYER_PREF_GUN3_UNLOCKED = "gun3_unlocked";
	public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";

	public static string PLAYER_PREF_TOTAL_AIRSTRIKES = "total_airstrikes";
	public static string PLAYER_PREF_TOTAL_ENEMIES_KILLED = "total_enemies_killed";
	public static string PLAYER_PREF_TOTAL_HEADSHOTS = "total_headshots";


	//bundle ID
	public static string GAME_PACKAGE_NAME = "com.example.citycop.snipershooter";

	public static string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

	public static bool mainMenuAdDisplayed;

	/// <summary>
	/// Static, so it keeps its value across scene loads; it starts at level 1.
	/// </summary>
	public static int selectedLevel = 1; 

}
