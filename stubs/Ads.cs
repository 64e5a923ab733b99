// Stand-in for the ad networks (AdBuddiz interstitials, Unity Ads videos): no ad is shown here; a video "plays" at once and finishes.
using System;

public static class AdBuddizBinding
{
	static bool cached;
	public static bool IsReadyToShowAd() { return cached; }
	public static void CacheAds() { cached = true; }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string zoneId = null) { return true; }
		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			Engine.Print("ad: video played");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
