// Stand-in for the Heyzap ad SDK: there is no ad network here. Fetch makes one rewarded ad
// available; showing it tells the display listener "show", then "hide", and uses it up.
// Interstitials only print that they were shown.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;
		static bool available;

		internal static void Reset()
		{
			listener = null;
			available = false;
		}

		public static void Fetch() => available = true;

		public static bool IsAvailable() => available;

		public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

		public static void Show()
		{
			if (!available) return;
			available = false;
			listener?.Invoke("show", "default");
			listener?.Invoke("hide", "default");
		}
	}

	public class HZShowOptions
	{
		public string Tag = "default";
	}

	public static class HZInterstitialAd
	{
		public static void Show() => ShowWithOptions(new HZShowOptions());

		public static void ShowWithOptions(HZShowOptions options) => Console.WriteLine("interstitial shown, tag " + options.Tag);
	}
}
