/*
 * Plain data for one enemy: health, firing interval and rate, state, position index and damage
 * factor, with no behaviour of its own.
 */
using UnityEngine;

public class Enemy {

	#region Properties
	public float Health
	{
		get;set;
	}

	public float FiringInterval
	{
		get;set;
	}

	public float FiringRate
	{
		get;set;
	}


	public EnemyState State
	{
		get;
		set;
	}

	public int PositionIndex
	{
		get;
		set;
	}

	public float DamageFactor
	{
		get;set;
	}
	#endregion


}
