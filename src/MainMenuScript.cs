/*
 * Runs the main menu. Awake picks a random background sprite, Start resets time scale and handles
 * ads, and Update routes Escape and taps through the HUD camera. Escape closes the rate-us popup
 * first; otherwise it closes settings if they are open; otherwise it ends the Flurry session and
 * quits. Taps on tagged colliders open popups, store links or scenes.
 */
using UnityEngine;
using System;

public class MainMenuScript : MonoBehaviour {

	public GameObject background;
	public Sprite[] backgroundSprites;

	public GameObject rateUs;
	public GameObject settingsPopup;

	public GameObject removeAdsButton;

	private bool settingsPopupDisplayed;
	private SpriteRenderer spriteRenderer;

	//Raycast Variables
	private Ray ray;
	private RaycastHit hit;

	private bool isRateUsPopup;

	public Camera hudCamera;
	public GameObject loading;



	void Start ()
	{
		Time.timeScale = 1;

		ManageAds();


	}

	void ManageAds()
	{
		AdMob.StopAdMob();
		
		// If remove-ads was bought, the button is hidden. Otherwise the interstitial shows only
		// while mainMenuAdDisplayed is false, and setting the flag stops it from showing again on
		// later menu visits.
		if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS) == 1)
		{
			removeAdsButton.SetActive(false);
		}
		else
		{
			if(!MainGame.Instance.Game.mainMenuAdDisplayed)
			{
				HZInterstitialAd.show("Menu");

				MainGame.Instance.Game.mainMenuAdDisplayed = true;
			}
		}
	}


	void Awake()
	{
		// The integer overload of Random.Range excludes the upper bound, so the index runs from 0
		// to Length-1.
		int rand = UnityEngine.Random.Range(0, backgroundSprites.Length) ;
		InitializeBackground(rand);
	}

	void Update()
	{
		// This case uses GetKey (held) while the others use GetKeyDown. A held Escape therefore
		// only closes the rate-us popup, and quitting needs a fresh press.
		if(Input.GetKey(KeyCode.Escape) && isRateUsPopup)
		{
			rateUs.SetActive(false);
			isRateUsPopup = false;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && !settingsPopupDisplayed)
		{
			//Flurry
			FlurryAgent.Instance.onEndSession();
			Application.Quit();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && settingsPopupDisplayed)
		{
			
			iTween.MoveTo(settingsPopup,iTween.Hash("x",Utils.getX(-4.5f)));
			settingsPopupDisplayed = false;
		}
		else if(Input.GetMouseButtonDown(0))
		{
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);


			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.transform.tag == "RateUs")
				{
					Debug.Log("rate");
					rateUs.SetActive(true);
					isRateUsPopup = true;
				}

				if(hit.collider.transform.tag == "YesButton")
				{

					rateUs.SetActive(false);
					isRateUsPopup = false;
					Application.OpenURL("market://details?id=" + Constants.GAME_PACKAGE_NAME);
				}

				if(hit.collider.transform.tag == "NoButton")
				{
					rateUs.SetActive(false);
					isRateUsPopup = false;
				}

				if(hit.collider.transform.tag == "NextButton")
				{
					int levelProgression = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
					// Scenes cycle by unlock count. With 3 scenes, 4 unlocked gives 4 % 3 + 1 = 2
					// (Scene2), and 3 unlocked gives Scene1. totalNumberOfScenes must be above 0.
					int nextScene = (levelProgression%MainGame.Instance.Game.totalNumberOfScenes) + 1 ;

					loading.SetActive(true);
					Application.LoadLevel("Scene"+nextScene);

				}

				if(hit.collider.transform.tag == "StatsButton")
				{
					Application.LoadLevel("Stats");
				}

				if(hit.collider.transform.tag == "StoreButton")
				{
					Application.LoadLevel("StoreGuns");
				}

				if(hit.collider.transform.tag == "SettingsButton")
				{
					// The settings button toggles the popup between x = -16.5 (shown) and x = -30
					// (hidden), with settingsPopupDisplayed recording which state it is in.
					if(!settingsPopupDisplayed)
					{
						
						iTween.MoveTo(settingsPopup,iTween.Hash("x",-16.5f));
						settingsPopupDisplayed = true;
					}
					else
					{
						iTween.MoveTo(settingsPopup,iTween.Hash("x",-30));
						settingsPopupDisplayed = false;
					}
				}

				if(hit.collider.transform.tag == "MoreApps")
				{
					Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
				}
			}
		}
	}

	void InitializeBackground(int rand)
	{
		spriteRenderer = background.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = backgroundSprites[rand];
	}


}
