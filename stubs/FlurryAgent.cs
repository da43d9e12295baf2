// Stands in for the Flurry analytics agent: it sends nothing and prints what it was asked.
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onEndSession() { Debug.Log("Flurry: session ended"); }
}
