/*
 * A game model reached through a lazily created singleton. Its constructor builds the default
 * player, game flags, level table, guns and store, and exposes them as properties. Scripts read
 * values such as CurrentGun and Level every frame, so they all share one instance and see each
 * other's changes. InitializeGame_FromPlayerPrefernces applies saved progress afterwards and
 * overwrites the defaults. The gun must be chosen with SetCurrentGun before anything reads
 * CurrentGun.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGame{

	[HideInInspector]

	Dictionary<GunType,Gun> _gunsDictionary;

	Store _store;
	Player _player;

	Gun _currentGun;
	Game _game;

	Stats _stats;
	Level _level;

	Dictionary<int,Level> _levelsDictionary;

	private static MainGame _instance;
	
	/// <summary>
	/// _level starts as a default Level, not an entry from the levels table. InitializePlayer
	/// creates the Airstrike and HealthKit entries that InitializeGame_FromPlayerPrefernces later
	/// writes into.
	/// </summary>
	public MainGame ()
	{
		_stats = new Stats();
		_level = new Level();

		InitializePlayer();
		InitializeGame();
		InitializeLevels();
		InitializeGuns();
		InitializeStore();
	}

	public static MainGame Instance{
		// Created on first access and reused after that; nothing here resets it, so its state
		// lasts across scene loads.
		get { if(_instance == null){
			_instance = new MainGame();
			}
			return _instance;
		}

	}

	public Dictionary<int,Level> LevelsDictionary{
		get{ return _levelsDictionary;}
	}

	public Game Game{
		get{ return _game; }
		set{
			_game = value;
		}
	}
	
	public Level Level{
		get{ return _level; }
		set{
			_level = value;
		}
	}

	public Dictionary<GunType,Gun> GunsDictionary{
		get{ return _gunsDictionary; }
		set{
			_gunsDictionary = value;
		}
	}
	
	public Store Store{
		get{ return _store; }
		set{
			_store = value;
		}
	}
	
	public Player Player{
		get{ return _player; }
		set{
			_player = value;
		}
	}



	public Gun CurrentGun{
		get{ return _currentGun; }
	}

	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for a type that was never added;
	/// InitializeGuns adds Gun1, Gun2 and Gun3.
	/// </summary>
	public void SetCurrentGun(GunType gunType){
		_currentGun = _gunsDictionary[gunType];
	}

	public void UpdateCurrentGun(){
		// Looks the gun up again by its type so CurrentGun picks up a rebuilt Gun object;
		// SetCurrentGun must have run first, because _currentGun starts null.
		_currentGun = _gunsDictionary[_currentGun.Type];
	}
	
	public Stats Stats{
		get{ return _stats; }
		set{
			_stats = value;
		}
	}

	void InitializePlayer(){

		//default store items

		Dictionary<ItemType,StoreItem> _initialStoreItems  = new Dictionary<ItemType, StoreItem>();
		
		_initialStoreItems.Add(ItemType.Airstrike,new StoreItem{
			item = ItemType.Airstrike, count = 5, isEnabled = true
		});
		
		_initialStoreItems.Add(ItemType.HealthKit, new StoreItem{
			item = ItemType.HealthKit, count = 5, isEnabled = true
		});



		// Starts with 10 coins, 5 air strikes and 5 health kits, and health 0 out of a total of
		// 100.
		_player = new Player{coins = 10, health = 0, totalHealth = 100, isDead = false, score = 0, storeItems = _initialStoreItems};

	}

	void InitializeStore(){

		Dictionary<ItemType,StoreItem> _storeItems  = new Dictionary<ItemType, StoreItem>();

		// Each store entry offers a count of 2 at a price of 5; these StoreItem objects are
		// separate from the player's own.
		_storeItems.Add(ItemType.Airstrike,new StoreItem{
			item = ItemType.Airstrike, count = 2, price = 5, isEnabled = true
		});

		_storeItems.Add(ItemType.HealthKit, new StoreItem{
			item = ItemType.HealthKit, count = 2, price = 5, isEnabled = true
		});

		_store = new Store();
		_store.storeItems = _storeItems;

	}
	
	/// <summary>
	/// Public, and rebuilding creates new Gun objects. CurrentGun keeps pointing at the old one
	/// until UpdateCurrentGun runs. Guns 2 and 3 stay locked until their saved unlock is 1.
	/// </summary>
	public void InitializeGuns(){

		_gunsDictionary = new Dictionary<GunType, Gun>();

		// Gun1 is always unlocked; its ClipSize of 8 is what the bullet counter counts down from.
		_gunsDictionary.Add(GunType.Gun1, new Gun{
			Type = GunType.Gun1, GunName = "M9", Speed = 1f
			, IsLocked = false, Price = 200, ClipSize = 8
			, Damage = 50, RecoileStabilty = 90f, Accuracy = 92f, Range = 1000f, ReloadSpeed = 1.2f
		});

		_gunsDictionary.Add(GunType.Gun2, new Gun{
			Type = GunType.Gun2, GunName = "AK47", Speed = .2f
			, IsLocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED) != 1, Price = 1500, ClipSize = 15
			, Damage = 100, RecoileStabilty = 95f, Accuracy = 95f, Range = 2000f, ReloadSpeed = 1f
		});		
		
		_gunsDictionary.Add(GunType.Gun3, new Gun{
			Type = GunType.Gun3, GunName = "M16", Speed = .2f
			, IsLocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN3_UNLOCKED) != 1, Price = 2500, ClipSize = 20
			, Damage = 100, RecoileStabilty = 98f, Accuracy = 99f, Range = 3000f, ReloadSpeed = .8f
		});
	}

	void InitializeLevels(){

		// Keys equal LevelNumber, from 1 to 10, and every level is time-based. Enemy count, time
		// limit, enemies allowed at once and bonus never decrease from one level to the next;
		// level 1 has 5 enemies in 30 s, with at most 2 at a time. Environments cycle 1, 2, 3, and
		// level 10 uses Environment3 again.
		_levelsDictionary = new Dictionary<int, Level>();

		
		_levelsDictionary.Add(1, new Level{
			LevelNumber = 1, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased
			,LevelTime = 30, NumberOfEnemies = 5, MaxNumberOfEnemiesAtATime = 2, TargetText = "Eliminate all Zombies."
			,bonus = 5
		});
	

		_levelsDictionary.Add(2, new Level{
			LevelNumber = 2, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased
			,LevelTime = 60, NumberOfEnemies = 10, MaxNumberOfEnemiesAtATime = 3, TargetText = "Kill all Zombies in 60 sec."
			,bonus = 10
		});

		_levelsDictionary.Add(3, new Level{
			LevelNumber = 3, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased
			,LevelTime = 60, NumberOfEnemies = 12, MaxNumberOfEnemiesAtATime = 3, TargetText = "Clear the area in 60 sec."
			,bonus = 10
		});

		_levelsDictionary.Add(4, new Level{
			LevelNumber = 4, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased
			,LevelTime = 120, NumberOfEnemies = 20, MaxNumberOfEnemiesAtATime = 4, TargetText = "Eliminate all Zombies in 2 min"
			,bonus = 15
		});
		
		_levelsDictionary.Add(5, new Level{
			LevelNumber = 5, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased
			,LevelTime = 120, NumberOfEnemies = 25, MaxNumberOfEnemiesAtATime = 4, TargetText = "Clear the area in 2 min"
			,bonus = 15
		});

		_levelsDictionary.Add(6, new Level{
			LevelNumber = 6, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased
			,LevelTime = 120, NumberOfEnemies = 30, MaxNumberOfEnemiesAtATime = 4, TargetText = "Kill them all."
			,bonus = 15
		});

		_levelsDictionary.Add(7, new Level{
			LevelNumber = 7, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased
			,LevelTime = 180, NumberOfEnemies = 35, MaxNumberOfEnemiesAtATime = 5, TargetText = "Eliminate all Zombies"
			,bonus = 20
		});

		_levelsDictionary.Add(8, new Level{
			LevelNumber = 8, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased
			,LevelTime = 180, NumberOfEnemies = 40, MaxNumberOfEnemiesAtATime = 5, TargetText = "Clear the area"
			,bonus = 20
		});

		_levelsDictionary.Add(9, new Level{
			LevelNumber = 9, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased
			,LevelTime = 180, NumberOfEnemies = 45, MaxNumberOfEnemiesAtATime = 5, TargetText = "Kill all Zombies"
			,bonus = 20
		});

		_levelsDictionary.Add(10, new Level{
			LevelNumber = 10, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased
			,LevelTime = 220, NumberOfEnemies = 50, MaxNumberOfEnemiesAtATime = 5, TargetText = "Destroy them all."
			,bonus = 30
		});
	}

	void InitializeGame(){
		// Defaults used before saved preferences are applied; levelsUnlocked 1 and currenLevel 1
		// leave only the first level open.
		_game = new Game{
			totalNumberOfScenes = 3
			,levelsUnlocked = 1
			,currenLevel = 1
			,isMusic = true
			,isSound = true
			,isSharedOnFacebook = false
			,isPlayingFirstTime = false
			,isGamePaused = false
			,isGameOver = false
			,isLevelCompleted = false
			, mainMenuAdDisplayed = false
			, isRemovedAds = false
			, enemyDamageFactor = 10
		};

	}

	public void InitializeGame_FromPlayerPrefernces(){
		// GetInt returns 0 for missing keys, so PlayerPreferences saves the defaults above under
		// every missing key before this runs.
		_game.levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Flags are stored as ints; only exactly 1 reads as true, and any other value reads as
		// false.
		_game.isMusic = PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC) == 1 ? true : false ;
		_game.isSound = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND) == 1 ? true : false ;
		_game.isSharedOnFacebook = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHARED_ON_FACEBOOK) == 1 ? true : false ;
		_game.isPlayingFirstTime = PlayerPrefs.GetInt(Constants.PLAYER_PREF_PLAYING_FIRST_TIME) == 1 ? true : false ;
		_game.isRemovedAds = PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS) == 1 ? true : false ;

		// Coins are read as a float, so they must be saved with SetFloat under this key.
		_player.coins = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS);
		// Writes into the entries InitializePlayer created; the saved counts replace the starting
		// 5 air strikes and 5 health kits.
		_player.storeItems[ItemType.Airstrike].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT);
		_player.storeItems[ItemType.HealthKit].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT);
	}
	
}
