// Stand-in for the Google Play Games service behind Social, not the service: it keeps and logs
// each score and achievement reported, an achievement once, and answers success.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Social {
		// "board score" and "achievement progress" as reported.
		public static HashSet<string> reported = new HashSet<string> ();
		public static void ReportScore (long score, string board, Action<bool> callback) => Report (board + " " + score, callback);
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) => Report (achievementID + " " + progress, callback);
		static void Report (string line, Action<bool> callback) {
			if (reported.Add (line))
				Debug.Log ("reported: " + line);
			callback (true);
		}
	}
}
