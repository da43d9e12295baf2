/*
 * Holds the store's items in a dictionary keyed by item type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store  {
	
	#region Properties
	public Dictionary<ItemType , StoreItem> storeItems
	{
		get;set;
	}

	#endregion
	
}
