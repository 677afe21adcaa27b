using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Kept across scenes; _obj is set in Awake. Holds what the scenes hand on to each other, and unlocks the
/// achievements.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager _obj;

	public struct CurrentStats {
		public int s_totalmatches;
		public int s_totalRuns;
		public int s_ballFaced;
		public int s_totaloutcounter;
		public int s_highestindividualruns;
		public int s_totalhundreds;
		public int s_ballsforhundred;
		public int s_totalfifties;
		public int s_ballsforfifty;
		public int s_totalthirties;
		public int s_totalsixes;
		public int s_totalfours;
		public int s_catchout;
		public int s_bowledout;
	}

	public class PersonalStats {
		public string s_totalmatches;
		public string s_totalRuns;
		public string s_ballFaced;
		public string s_totaloutcounter;
		public string s_highestindividualruns;
		public string s_strikerate;
		public string s_average;
		public string s_totalhundreds;
		public string s_totalfifties;
		public string s_totalthirties;
		public string s_totalsixes;
		public string s_totalfours;
		public string s_catchout;
		public string s_bowledout;
		public string s_rank;
	}

	public CurrentStats _currentStats;
	public PersonalStats _personalStats;

	public string CURRENT_SCREEN;
	public string SELECTED_TEAM;
	public int WICKETS_SELECTED = 1;
	public int GAME_SCORE, GAME_SCORE_NEW, TOTAL_GAME_SCORE, SCORE_LIMIT;
	public int BALLS_FACED, BALL_NUMBER, _playedBalls, gamePlayCount;
	public Vector2 SCREEN_SIZE;
	public int maxNameLength = 12;
	public string m_userName;
	public bool b_editName, m_isEnterNameOn, m_isBadWordsFetched;
	public bool b_isGamePaused, b_isLeaderboardOn, b_isAvatarScreenOn, b_isSaveMeScreen, b_nightMode;
	public bool _freeHitShot, _freeHitPopUpShown, _lastBallDot;
	public bool _dailySpinTaken = true;
	public string _prizeType;
	public bool is_30_Crossed, is_50_Crossed, is_100_Crossed;
	public List<int> s_highestIndividualScoreContainer = new List<int>();
	public List<int> s_lowestHundredBallContainer = new List<int>();
	public List<int> s_lowestFiftyBallContainer = new List<int>();
	public Sprite[] _avatarSprite;
	public Sprite nightBg;
	// The loading pop-up, with the Text children "Title" and "Message".
	public GameObject Preloader;

	/// <summary>
	/// The first copy of an object kept across scenes stays; a later copy, from a reloaded
	/// IntroScene, destroys itself and gets false.
	/// </summary>
	public static bool KeepFirst (MonoBehaviour _first, MonoBehaviour _copy)
	{
		if (_first != null && _first != _copy) {
			Destroy (_copy.gameObject);
			return false;
		}
		DontDestroyOnLoad (_copy.gameObject);
		return true;
	}

	void Awake ()
	{
		if (!KeepFirst (_obj, this))
			return;
		_obj = this;
		TOTAL_GAME_SCORE = PlayerPrefs.GetInt ("TOTAL_GAME_SCORE");
	}

	void Update ()
	{
		// The back key opens the scene's exit pop-up, where the scene has one.
		if (Input.GetKeyDown (KeyCode.Escape) && ButtonHandler._obj && ButtonHandler._obj.ExitPopUp)
			ButtonHandler._obj.ExitPopUp.SetActive (true);
	}

	public void HideExitPopUp ()
	{
		ButtonHandler._obj.ExitPopUp.SetActive (false);
	}

	public void ShowPreloader (string title, string message)
	{
		Preloader.transform.FindChild ("Title").GetComponent<Text> ().text = title;
		Preloader.transform.FindChild ("Message").GetComponent<Text> ().text = message;
		Preloader.SetActive (true);
	}

	public void HidePreloader ()
	{
		Preloader.SetActive (false);
	}

	public void ACH_HattrickSix (int count)
	{
		if (count == 3) ThirdParties.i.UnlockAchievement ("HattrickSix");
	}

	public void ACH_HattrickFour (int count)
	{
		if (count == 3) ThirdParties.i.UnlockAchievement ("HattrickFour");
	}

	public void ACH_25Sixes ()
	{
		ThirdParties.i.UnlockAchievement ("25Sixes");
	}

	public void ACH_25Fours ()
	{
		ThirdParties.i.UnlockAchievement ("25Fours");
	}

	/// <summary>
	/// Runs in one wicket: 30, 50 and 100 each unlock once a match, until ResetCurrentStats clears
	/// the flags.
	/// </summary>
	public void ACH_SingleWicketScore (int runs)
	{
		if (runs >= 30 && !is_30_Crossed) {
			is_30_Crossed = true;
			ThirdParties.i.UnlockAchievement ("30RunsInAWicket");
		}
		if (runs >= 50 && !is_50_Crossed) {
			is_50_Crossed = true;
			ThirdParties.i.UnlockAchievement ("50RunsInAWicket");
		}
		if (runs >= 100 && !is_100_Crossed) {
			is_100_Crossed = true;
			ThirdParties.i.UnlockAchievement ("100RunsInAWicket");
		}
	}

	public void ACH_GameScore ()
	{
		if (GAME_SCORE >= SCORE_LIMIT) ThirdParties.i.UnlockAchievement ("GameScore" + WICKETS_SELECTED);
	}

	public void ACH_TotalScore ()
	{
		ThirdParties.i.UnlockAchievement ("TotalScore10000");
	}
}
