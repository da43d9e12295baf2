/*
 * Loads saved preferences into MainGame and preloads ad networks unless ads were removed. After
 * three seconds it opens the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class GameLoadController : MonoBehaviour {
	#region Start and Update Functions
	void Start () {
		StartCoroutine(LoadGame());
	}
	#endregion

	IEnumerator LoadGame () 
	{
		PlayerPreferences.Instance.SetPlayerPrefernces();
		MainGame.Instance.InitializeGame_FromPlayerPrefernces();
		ManageAds();
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenu");
	}

	void ManageAds ()
	{
		if(!MainGame.Instance.Game.isRemovedAds)
		{
			AdNetworkID_Android.LoadAdNetworks();
		}
	}
}
