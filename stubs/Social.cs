// Stand-in for the sign-in service behind UnityEngine.Social (leaderboards and achievements): it
// keeps each reported score and achievement, prints an achievement's first unlock, and its two Show
// calls print what it keeps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		public static readonly List<string> achievements = new List<string> ();

		internal static void Clear () { scores.Clear (); achievements.Clear (); }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey (board) || scores [board] < score) scores [board] = score;
			Engine.Log ("social: score " + score + " on " + board);
			callback (true);
		}

		public static void ReportProgress (string achievement, double progress, Action<bool> callback)
		{
			if (progress < 100.0) return;
			if (!achievements.Contains (achievement)) Engine.Log ("social: achievement " + achievement);
			achievements.Add (achievement);
			callback (true);
		}

		public static void ShowLeaderboardUI ()
		{
			Engine.Log ("social: leaderboards");
			foreach (var s in scores) Engine.Log ("  " + s.Key + ": " + s.Value);
		}

		public static void ShowAchievementsUI ()
		{
			Engine.Log ("social: achievements");
			foreach (string a in achievements.Distinct ()) Engine.Log ("  " + a);
		}
	}
}
