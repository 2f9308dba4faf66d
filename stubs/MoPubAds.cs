// Stand-in for the MoPub ads plug-in: shows no ad. It keeps whether the banner shows and which
// interstitials are loaded and shown, and logs each call. Nothing here buys or grants "remove
// ads".
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { Bottom }

/// <summary>
/// The banner and the interstitials, by ad unit id.
/// </summary>
public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner-ad-unit";
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnSelectionId = "interstitial-on-selection";
	// The PlayerPrefs key that a "remove ads" purchase would set to 1.
	public const string _RemoveAdString = "removeads";

	public static MoPubAdPosition bannerPosition;
	public static bool bannerShowing;
	public static readonly HashSet<string> loaded = new HashSet<string>();
	public static readonly List<string> shown = new List<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("MoPub: banner " + adUnitId + " at " + position);
		bannerPosition = position;
	}

	public static void showBanner()
	{
		Debug.Log("MoPub: show banner");
		bannerShowing = true;
	}

	public static void hideBanner()
	{
		Debug.Log("MoPub: hide banner");
		bannerShowing = false;
	}

	public static void loadAd(string adUnitId)
	{
		Debug.Log("MoPub: load " + adUnitId);
		loaded.Add(adUnitId);
	}

	// Only a loaded interstitial can show.
	public static void showAd(string adUnitId)
	{
		bool ready = loaded.Contains(adUnitId);
		Debug.Log("MoPub: show " + adUnitId + (ready ? "" : " (not loaded)"));
		if (ready)
			shown.Add(adUnitId);
	}
}
