using UnityEngine;

/// <summary>
/// Plain class held in a static field, like MainGame. Saves MainGame's starting values under every
/// key that has none yet, so a first run does not read zeros and a later run keeps its progress.
/// </summary>
public class PlayerPreferences {

	private static PlayerPreferences _instance;

	public static PlayerPreferences Instance{
		get { if(_instance == null){
			_instance = new PlayerPreferences();
			}
			return _instance;
		}
	}

	public void SetPlayerPrefernces(){
		SetDefault(Constants.PLAYER_PREF_LEVELS_UNLOCKED, MainGame.Instance.Game.levelsUnlocked);
		SetDefault(Constants.PLAYER_PREF_MUSIC, MainGame.Instance.Game.isMusic ? 1 : 0);
		SetDefault(Constants.PLAYER_PREF_SOUND, MainGame.Instance.Game.isSound ? 1 : 0);
		SetDefault(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
		SetDefault(Constants.PLAYER_PREF_HELTH_KIT_COUNT, MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
		// Coins are read with GetFloat, so they are saved as a float.
		if(!PlayerPrefs.HasKey(Constants.PLAYER_PREF_COINS))
		{
			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
		}
		PlayerPrefs.Save();
	}

	void SetDefault(string key, int value){
		if(!PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.SetInt(key, value);
		}
	}
}
