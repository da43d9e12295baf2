/*
 * Handles the remove-ads purchase. Start adds a StoreScript and listens for its
 * successful-purchase event. A tap on a RemoveAds-tagged collider asks the store to buy the
 * product. A matching purchase records the removal in Game and PlayerPrefs, hides the button and
 * stops AdMob.
 */
using UnityEngine;

public class RemoveAdsScript : MonoBehaviour {


	public GameObject removeAdsButton;

	//Raycast Variables
	private Ray ray;
	private RaycastHit hit;

	private StoreScript storeScript;
	// Use this for initialization
	void Start () 
	{
		storeScript = gameObject.AddComponent<StoreScript>();
		storeScript.OnSuccessfullPurchase_Event += OnPurchasingProductEvent;
	}
	void OnDisable()
	{
	}

	//Call this function on buying items.
	public void OnPurchasingProductEvent(string productId)
	{
		Debug.Log(" InAppPurchasing  : " + productId);
		
		// Purchases with any other product id are only logged.
		if(productId == Constants.GAME_PACKAGE_NAME + ".removeads")
		{
			MainGame.Instance.Game.isRemovedAds = true;
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS , 1);
			removeAdsButton.SetActive(false);
			AdMob.StopAdMob();
			// Save writes the flag now, so MainMenuScript's PlayerPrefs check hides the button on
			// later loads.
			PlayerPrefs.Save();
		}
	}


	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.transform.tag == "RemoveAds")
				{
					storeScript.PurchaseProduct(Constants.GAME_PACKAGE_NAME + ".removeads");
				}
			}
		}
	}
}
