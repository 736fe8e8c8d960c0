// Stand-in for Unity Ads, not the service: a video is ready and ends with the result set here.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// Whether videos are ready and how they end; only a test sets another.
		public static ShowResult result = ShowResult.Finished;
		public static bool ready = true;
		public static bool IsReady () => ready;
		public static void Show (string placementId, ShowOptions options) {
			Debug.Log ("ad: " + placementId);
			options.resultCallback?.Invoke (result);
		}
	}
}
