// Stands in for the app store's in-app billing component. It answers unpaid: a purchase prints
// that it was not paid and raises nothing. Only a test's own call to AnswersPaid makes it raise
// OnSuccessfullPurchase_Event with the product id.
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	public event Action<string> OnSuccessfullPurchase_Event;

	public bool AnswersPaid { get; set; }

	public void PurchaseProduct(string productId)
	{
		if (!AnswersPaid)
		{
			Debug.Log("Store: " + productId + " was not paid");
			return;
		}
		Debug.Log("Store: " + productId + " paid");
		if (OnSuccessfullPurchase_Event != null) OnSuccessfullPurchase_Event(productId);
	}
}
