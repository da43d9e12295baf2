/*
 * Component holding the player's health and total health, score, coins, a dead flag and store
 * items keyed by item type; it has no logic.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {

	#region Properties

	public Dictionary<ItemType , StoreItem> storeItems
	{
		get;set;
	}

	public float health
	{
		get;set;
	}

	public float totalHealth
	{
		get;set;
	}

	public float score
	{
		get;set;
	}

	public float coins
	{
		get;set;
	}
	public bool isDead
	{
		get;set;
	}

	#endregion
}
