/*
 * Plain data for one level: number, type, environment, enemy counts, time limit, bonus, completion
 * flag and the TargetText that LevelsScript types out as its intro.
 */
using UnityEngine;

public class Level {

	#region Properties
	public int LevelNumber
	{
		get;set;
	}
	public LevelType LevelType
	{
		get;set;
	}
	public LevelEnvironment EnviromentType
	{
		get;set;
	}
	public int MaxNumberOfEnemiesAtATime
	{
		get;set;
	}

	public string TargetText
	{
		get;set;
	}


	public int NumberOfEnemies
	{
		get;set;
	}


	public int LevelTime
	{
		get;set;
	}
	public float bonus
	{
		get;set;
	}

	public bool IsCompleted
	{
		get;set;
	}
	#endregion
}
