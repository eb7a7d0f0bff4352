// Stand-in for the Heyzap ads SDK (Heyzap): banners and rewarded ads. A fetched ad is loaded on the
// next frame; a shown one counts as watched to the end.
using System;
using System.Collections;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags)
		{
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top";

		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Debug.Log("Banner shown at the " + options.Position);
		}

		public static void Hide()
		{
			Debug.Log("Banner hidden");
		}

		public static void Destroy()
		{
			Debug.Log("Banner destroyed");
		}
	}

	public static class HZIncentivizedAd
	{
		public static class AdState
		{
			public const string INCENTIVIZED_RESULT_COMPLETE = "incentivized_result_complete";
			public const string INCENTIVIZED_RESULT_INCOMPLETE = "incentivized_result_incomplete";
		}

		class Runner : MonoBehaviour
		{
		}

		static bool loaded;
		static Action<string, string> listener;
		static Runner runner;

		public static void Fetch()
		{
			Later(() => loaded = true);
		}

		public static bool IsAvailable()
		{
			return loaded;
		}

		/// <summary>
		/// Plays the loaded ad; the listener hears of it on a later frame, once it is watched.
		/// </summary>
		public static void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("Rewarded ad playing");
			Later(() =>
			{
				listener?.Invoke("show", "");
				listener?.Invoke(AdState.INCENTIVIZED_RESULT_COMPLETE, "");
			});
		}

		public static void SetDisplayListener(Action<string, string> displayListener)
		{
			listener = displayListener;
		}

		static void Later(Action action)
		{
			if (runner == null)
			{
				GameObject gameObject = new GameObject("HZIncentivizedAd");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				runner = gameObject.AddComponent<Runner>();
			}
			runner.StartCoroutine(NextFrame(action));
		}

		static IEnumerator NextFrame(Action action)
		{
			yield return null;
			action();
		}
	}
}
