/*
 * Gives other scripts one object, reached through the static i, for the outside services. Each
 * method passes a single call to the ad, analytics, toast, reachability or Social API, with
 * placement names fixed and result callbacks left empty. The public fields hold settings for ads,
 * wicket limits, leaderboard IDs and content lists, which the methods here do not read.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;

/// <summary>
/// The settings and calls of the outside services: ads, analytics, Google Play and toasts. Kept
/// across scenes like GameManager; i is set in Awake.
/// </summary>
public class ThirdParties : MonoBehaviour {

	public static ThirdParties i;

	public class IPLHistoryData {
		public string season;
		public string winner;
		public string runerup;
		public string date;
		public string result;
	}

	public class MoreGamesData {
		public string game_link;
	}

	public int isFullscreenAdActive = 1;
	public int interstitialFrequency = 3;
	public int isBannerActiveIngame, isBannerActiveOutgame, is_2GB_BannerActive;
	public int Ram_Size = 2048;
	public int wicket1Limit = 50, wicket3Limit = 100, wicket5Limit = 150;
	public string leaderboardID_1, leaderboardID_3, leaderboardID_5;
	public int isSaveMeOn = 1;
	public int isUnlimitedSave;
	public string gamePromotionLink;
	public List<MoreGamesData> moreGamesList = new List<MoreGamesData>();
	public bool b_isViewResultOn, b_isTeamViewOn;
	public List<IPLHistoryData> iplHistoryData = new List<IPLHistoryData>();

	void Awake ()
	{
		// KeepFirst is given the current i and this object; when it returns false, Awake stops
		// here and i keeps its earlier value.
		if (!GameManager.KeepFirst (i, this))
			return;
		i = this;
	}

	public bool IsInternetAvailable ()
	{
		// Any reachability other than NotReachable counts as online, whether over carrier data or
		// a local network; it means a route exists, not that a server will answer.
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void ShowToastMessage (string message)
	{
		EtceteraAndroid.showToast (message, true);
	}

	public void FlurryEvents (string eventName)
	{
		// Both this and GA_LogScreen go through the same Analytics.LogEvent, told apart only by
		// the service tag, "Flurry" or "GA".
		Analytics.LogEvent ("Flurry", eventName);
	}

	public void GA_LogScreen (string screenName)
	{
		Analytics.LogEvent ("GA", screenName);
	}

	public void RequestInterstitial ()
	{
		// Load and Show both name the "interstitial" placement, so this prepares the ad that
		// ShowInterstitial plays.
		Advertisement.Load ("interstitial");
	}

	public void ShowInterstitial ()
	{
		Advertisement.Show ("interstitial");
	}

	public void ShowBanner ()
	{
		Advertisement.Banner.Show ("banner");
	}

	public void HideBanner ()
	{
		Advertisement.Banner.Hide ();
	}

	public void LoadLeaderBoard ()
	{
		Social.ShowLeaderboardUI ();
	}

	public void LoadAchievements ()
	{
		Social.ShowAchievementsUI ();
	}

	public void ReportScoreFunc (int score, string leaderboardID)
	{
		// The empty callback discards whether the report succeeded.
		Social.ReportScore (score, leaderboardID, (bool success) => {});
	}

	public void UnlockAchievement (string achievementID)
	{
		// A progress of 100.0 marks the achievement as fully done in one call.
		Social.ReportProgress (achievementID, 100.0, (bool success) => {});
	}
}
