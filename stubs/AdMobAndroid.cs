// Stand-in for the AdMob ads plug-in for Android: no network; an interstitial is loaded for a unit
// and shown by writing it to the log.
using UnityEngine;

public static class AdMobAndroid
{
	static string loadedUnit;

	public static void requestInterstital (string unitId) {
		loadedUnit = unitId;
		Debug.Log("ad: interstitial loaded for " + unitId);
	}

	public static void displayInterstital () {
		if (loadedUnit == null) return;
		Debug.Log("ad: interstitial shown for " + loadedUnit);
		loadedUnit = null;
	}
}
