// Stand-in for the ad service (UnityEngine.Advertisements): an ad is always ready, a shown video
// ends Finished, and each call is printed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady () { return true; }

		public static void Load (string placementId) { Engine.Log ("ad: load " + placementId); }

		public static void Show (string placementId, ShowOptions options = null)
		{
			Engine.Log ("ad: show " + (placementId ?? "video"));
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}

		public static class Banner
		{
			public static void Show (string placementId) { Engine.Log ("ad: banner shown"); }
			public static void Hide () { Engine.Log ("ad: banner hidden"); }
		}
	}
}
