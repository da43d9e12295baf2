using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Ad set-up for Android: starts the ad networks whose ads the game shows.
/// </summary>
public class AdNetworkID_Android {

	public static string MORE_APPS_URL = "market://search?q=pub:YOUR_PUBLISHER_NAME";

	public static void LoadAdNetworks(){
		CBExternal.init();
		HZInterstitialAd.fetch();
	}
}
