// Stand-ins for the ad services (Unity Ads, Tapjoy, AdMob behind Ads, Chartboost): each call logs what
// it was asked; none shows an ad or rewards coins.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public class UnityAds
	{
		public static UnityAds unityads = new UnityAds ();

		public void ShowRewordAds ()
		{
			Debug.Log ("UnityAds: rewarded video");
		}
	}
}

namespace ChartboostSDK
{
	public static class CBLocation
	{
		public const string Default = "Default";
	}

	public static class Chartboost
	{
		public static void showRewardedVideo (string location)
		{
			Debug.Log ("Chartboost: rewarded video at " + location);
		}
		// No video is ever cached.
		public static bool hasRewardedVideo (string location)
		{
			return false;
		}
	}
}

public class TapjoyAds
{
	public static TapjoyAds tapJoyAds = new TapjoyAds ();

	public void ShowOffer ()
	{
		Debug.Log ("Tapjoy: offer wall");
	}
}

public class Ads
{
	public static bool HasPlayedGame;
	public static Ads ads = new Ads ();

	public void showAllAds ()
	{
		Debug.Log ("Ads: all ads");
	}
	public void showAdMobInterstitialOnly ()
	{
		Debug.Log ("Ads: AdMob interstitial");
	}
}
