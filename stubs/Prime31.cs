// Stands in for Prime31's Google billing and Play Games plug-ins: neither service can be had here.
// Billing answers unpaid to every purchase and grants nothing; Play Games keeps what was sent and
// prints it in its views.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {

	public class GooglePurchase {
		public string productId;
	}

	public static class GoogleIABManager {
		// Raised for a paid purchase. The store here never raises it.
		public static Action<GooglePurchase> purchaseSucceededEvent;
	}

	public static class GoogleIAB {
		public static void purchaseProduct (string sku) { Debug.Log ("Billing: " + sku + " not paid"); }
	}

	public static class PlayGameServices {
		public static Dictionary<string, long> scores = new Dictionary<string, long> ();
		public static HashSet<string> achievements = new HashSet<string> ();

		public static void submitScore (string leaderboardId, long score, string scoreTag) {
			scores [leaderboardId] = Math.Max (score, scores.GetValueOrDefault (leaderboardId));
		}

		public static void unlockAchievement (string achievementId) { achievements.Add (achievementId); }

		public static void showLeaderboard (string leaderboardId) {
			Debug.Log ("Play Games leaderboard " + leaderboardId + ": best " + scores.GetValueOrDefault (leaderboardId));
		}

		public static void showAchievements () {
			Debug.Log ("Play Games achievements: " + string.Join (", ", achievements.OrderBy (a => a)));
		}
	}
}
