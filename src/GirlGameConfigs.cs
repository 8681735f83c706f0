/*
 * Gives the rest of the game one place, the static mee, from which to show ads, open Play Games
 * views and unlock achievements, and passes each result to the CallBAcksVideoInapps component on
 * the same object. Awake reads that component and hooks it to the billing purchase event, so the
 * component must already be on the object when Awake runs. The saved NoAdsDone flag is read once
 * there into no4Popups, which turns off rotation ads but not rewarded videos.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public enum AdsPageType { menu, lf, prelf, ingame, lc }

public enum GTARewardType { none, videoRewardCoinsDouble, unlockWeapon, unlockmissions, fullhealthresume }

/// <summary>
/// The services object that scene 0 keeps across loads: ads, the store and Play Games. It hands
/// their results to CallBAcksVideoInapps beside it.
/// </summary>
public class GirlGameConfigs : MonoBehaviour {

	public static GirlGameConfigs mee;
	public static bool no4Popups;
	public static string NoAdsDone = "NoAdsDone";
	public static string discountID = "";
	public static AdsPageType currentPageType;
	public static GTARewardType currentRewardDetrails;

	// No ads, 10 lives, 25 lives, unlimited lives.
	public string[] skus = new string[4];
	public int videoRewardCoinsToAdd;
	public string LeaderBoardID;
	public string[] achievementIDs = new string[0];
	public int[] achievementScores = new int[0];

	private CallBAcksVideoInapps callBacks;

	void Awake () {
		mee = this;
		callBacks = GetComponent<CallBAcksVideoInapps> ();
		no4Popups = PlayerPrefs.GetString (NoAdsDone, "") == "true";
		GoogleIABManager.purchaseSucceededEvent = callBacks.InappSuccessCallBacks;
	}

	// Shows adsCount ads, each between the callbacks' start and end; a video ad when video is set.
	public void showRotationAds (int adsCount, AdsPageType pageType, bool video) {
		if (no4Popups || adsCount <= 0) {
			return;
		}
		currentPageType = pageType;
		callBacks.showRotationAds_Start ();
		// Each finished ad shows the next with one fewer, so a count of 3 gives three start and
		// end pairs. The stub finishes ads at once, so here the whole chain ends before the first
		// call returns.
		Advertisement.Show (video ? "video" : "interstitial", watched => {
			callBacks.showRotationAds_End ();
			showRotationAds (adsCount - 1, pageType, video);
		});
	}

	public void showAnyRewardedVideo (GTARewardType rewardType) {
		currentRewardDetrails = rewardType;
		Advertisement.Show ("rewardedVideo", callBacks.VideoWatchedCallBacks);
	}

	public void ShowLeaderBoard () {
		PlayGameServices.showLeaderboard (LeaderBoardID);
	}

	public void ShowAchievements () {
		PlayGameServices.showAchievements ();
	}

	public void CheckAchievments () {
		for (int i = 0; i < achievementIDs.Length; i++) {
			// Every index of achievementIDs reads achievementScores at the same index, so that
			// array must be at least as long. With no saved highscore, GetInt gives 0.
			if (PlayerPrefs.GetInt ("highscore") >= achievementScores [i]) {
				PlayGameServices.unlockAchievement (achievementIDs [i]);
			}
		}
	}

	public static void jarToast (string message) {
		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaClass toast = new AndroidJavaClass ("android.widget.Toast");
		toast.CallStatic<AndroidJavaObject> ("makeText", activity, message, toast.GetStatic<int> ("LENGTH_SHORT")).Call ("show");
	}
}
