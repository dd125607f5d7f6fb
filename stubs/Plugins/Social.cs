// Stand-in for Unity's UnityEngine.Social (the Game Center / Play Games sign-in and its achievement and
// leaderboard calls) and the namespace UnityEngine.SocialPlatforms.GameCenter. The sign-in service is not
// rebuilt: the local user is signed out until Authenticate is called, then signed in; each call prints a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated { get; internal set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Social: local user signed in");
			callback?.Invoke(true);
		}
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		// What was reported: achievement id -> best progress (percent), leaderboard id -> best score.
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		static bool SignedIn(string what, Action<bool> callback)
		{
			if (localUser.authenticated) return true;
			Debug.Log("Social: " + what + " refused, local user not signed in");
			callback?.Invoke(false);
			return false;
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!SignedIn("ReportProgress " + achievementID, callback)) return;
			Achievements[achievementID] = Math.Max(progress, Achievements.TryGetValue(achievementID, out double old) ? old : 0);
			Debug.Log("Social: achievement " + achievementID + " at " + Achievements[achievementID] + "%");
			callback?.Invoke(true);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!SignedIn("ReportScore " + board, callback)) return;
			Scores[board] = Scores.TryGetValue(board, out long old) ? Math.Max(old, score) : score;
			Debug.Log("Social: score " + score + " on " + board + " (best " + Scores[board] + ")");
			callback?.Invoke(true);
		}
		public static void ShowAchievementsUI()
		{
			if (!SignedIn("ShowAchievementsUI", null)) return;
			Debug.Log("Social: achievements");
			foreach (var a in Achievements) Debug.Log("  " + a.Key + " " + a.Value + "%");
		}
		public static void ShowLeaderboardUI()
		{
			if (!SignedIn("ShowLeaderboardUI", null)) return;
			Debug.Log("Social: leaderboards");
			foreach (var s in Scores) Debug.Log("  " + s.Key + " " + s.Value);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Named by the game only in a using line; Social above is the platform.
	public class GameCenterPlatform { }
}
