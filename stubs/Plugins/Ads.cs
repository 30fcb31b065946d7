// Stand-in for the ads plugin: an interstitial is ready once cached and shows once; HideAll stops
// every ad. It prints what it was asked and keeps the count of shows.
using UnityEngine;

public class Ads
{
	public static Ads Instance { get; internal set; } = new Ads();

	bool cached;
	bool stopped;
	public int shown;

	public bool InterIsReady()
	{
		return cached && !stopped;
	}

	public void InterShow()
	{
		if (!InterIsReady())
			return;
		cached = false;
		shown++;
		Debug.Log("ads: interstitial shown");
	}

	public void InterCache()
	{
		if (stopped)
			return;
		cached = true;
		Debug.Log("ads: interstitial cached");
	}

	public void HideAll()
	{
		if (stopped)
			return;
		stopped = true;
		Debug.Log("ads: all hidden");
	}
}
