// Stands in for the ad SDK GssAdSdk.TenlogixAds: it shows no ads and only logs what it was told.
using UnityEngine;

namespace GssAdSdk
{
	public static class TenlogixAds
	{
		public static void onApplicationQuit() => Debug.Log("TenlogixAds: onApplicationQuit");

		public static void onApplicationResume() => Debug.Log("TenlogixAds: onApplicationResume");

		public static void onApplicationPause(bool isPaused) => Debug.Log("TenlogixAds: onApplicationPause " + isPaused);
	}
}
