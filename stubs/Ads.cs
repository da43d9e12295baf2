// Stands in for the ad networks (Chartboost, HeyZap and AdMob): they show no ads, each prints what
// it was asked, so a run shows which ad was asked for and when.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString() { return "Default"; }
	}

	public class CBExternal
	{
		public static void init() { Debug.Log("Chartboost: init"); }

		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial at " + location); }
	}
}

public class HZInterstitialAd
{
	public static void fetch() { Debug.Log("HeyZap: fetch interstitial"); }

	public static void show(string tag) { Debug.Log("HeyZap: interstitial " + tag); }
}

public class AdMob
{
	public static void StartAdMob() { Debug.Log("AdMob: banner started"); }

	public static void StopAdMob() { Debug.Log("AdMob: banner stopped"); }
}
