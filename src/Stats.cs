/*
 * Component holding lifetime totals of currency, score, head shots and enemies killed, with no
 * logic.
 */
using UnityEngine;

public class Stats : MonoBehaviour {

	#region Properties

	public float totalCurrency
	{
		get;set;
	}

	public float totalScore
	{
		get;set;
	}


	public double totalHeadShots 
	{
		get;set;
	}

	public double totalEnemiesKilled
	{
		get;set;
	}

	#endregion
}
