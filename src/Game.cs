/*
 * Component holding session-wide flags and counters: sound and music toggles, ad and sharing
 * flags, pause, game-over and level-completed states, the current level, the unlock count and the
 * scene total. The menu scripts read and set these through MainGame.Instance.Game.
 */
using UnityEngine;

public class Game : MonoBehaviour {


	#region Properties

	public bool isPlayingFirstTime
	{
		get;set;
	}
	public bool isSharedOnFacebook
	{
		get;set;
	}
	
	public bool isRemovedAds 
	{
		get;set;
	}
	public bool isSound
	{
		get;set;
	}
	public bool isMusic
	{
		get;set;
	}

	public bool isGameOver
	{
		get;set;
	}
	public bool isGamePaused
	{
		get;set;
	}
	public bool isLevelCompleted
	{
		get;set;
	}

	public int currenLevel
	{
		get;set;
	}

	public int levelsUnlocked
	{
		get;set;
	}

	public float enemyDamageFactor
	{
		get;set;
	}

	public bool mainMenuAdDisplayed
	{
		get;set;
	}

	public int totalNumberOfScenes
	{
		get;set;
	}

	#endregion
}
