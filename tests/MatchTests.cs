/*
 * Match tests: choosing team and wicket count, scoring by hit type, wickets bowled and caught, the
 * free hit, daily-spin prizes, pause and background, the save-me video and achievements. Hit times
 * each tap by the ball's x and seeds Random so the shot's force index is fixed, and NextDraw seeds
 * the spin's prize the same way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	[Fact]
	public void TeamAndMatchLoadTheTeamsScene ()
	{
		Do ("click PlayBtn");
		Assert.Equal ("TeamSelection", Application.loadedLevelName);
		Do ("click SelectTeamCSK");
		Assert.Equal ("MatchSelection", Application.loadedLevelName);
		Do ("click PlayGame3", "wait 0.1");
		Assert.Equal ("CSK", Application.loadedLevelName);
		Assert.Contains ("Canvas/Score: GL : 0", Show ());
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 3", Show ());
	}

	[Fact]
	public void BattingScoresBySignAndLosesWicketsToTheStumps ()
	{
		Register ();
		Play (1);
		Hit ("Six", 7);
		var shown = Show ();
		Assert.Contains ("Canvas/Score: MI : 6", shown);
		Assert.Contains ("Canvas/SIX_TXT: SIX!", shown);
		Assert.Contains ("Canvas/Best: Best : 6", shown);
		Assert.Contains ("Canvas/HighScorePopup/Panel/Message: New High Score!", shown);
		// A six, a three and a two make 6 + 3 + 2 = 11 from three balls; Digit1 shows the units
		// digit, 1.
		Hit ("Three", 1);
		Hit ("Two", 6);
		shown = Show ();
		Assert.Contains ("Canvas/Score: MI : 11", shown);
		Assert.Contains ("Canvas/Balls: Balls : 3", shown);
		Assert.Contains ("Canvas/ScoreBoard/Digit1/1: 1", shown);
		Miss ();
		shown = Show ();
		Assert.Contains ("Canvas/BOWLEDOUT_TXT: BOWLED!", shown);
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 0", shown);
	}

	[Fact]
	public void TheScoreBoardFlashesNinetyNine ()
	{
		Register ();
		// Spin prize 3 comes first; with it, seven sixes, a six at force 0 and a three must reach
		// 99, shown as 9 on Digit1.
		NextDraw (3, 6);
		Do ("click Spin");
		Play (1);
		for (int i = 0; i < 7; i++) Hit ("Six", 7);
		Hit ("Six", 0);
		Hit ("Three", 1);
		var shown = Show ();
		Assert.Contains ("Canvas/Score: MI : 99", shown);
		Assert.Contains ("Canvas/ScoreBoard/Digit1/9: 9", shown);
	}

	[Fact]
	public void SixSixesGiveAFreeHitOnWhichAWicketDoesNotCount ()
	{
		Register ();
		Play (1);
		// After six sixes the next ball is a free hit, so the miss on it leaves the one wicket and
		// clears _freeHitShot; HattrickSix unlocks once.
		for (int i = 0; i < 6; i++) Hit ("Six", 7);
		Do ("wait 0.5");
		Assert.Contains ("Canvas/FreeHitMessage/Letter:  HIT", Show ());
		Miss ();
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 1", Show ());
		Assert.False (GameManager._obj._freeHitShot);
		Assert.Single (Social.achievements, "HattrickSix");
	}

	[Fact]
	public void DailySpinPrizeIsAppliedOnceAtTheNextMatchStart ()
	{
		Register ();
		// Prize 5 adds two wickets to the first one-wicket match only; the second shows 1, and a
		// second spin that day is refused.
		NextDraw (5, 6);
		Do ("click Spin");
		Assert.Contains ("Canvas/DailySpin/DailySpinPanel/Prize: Bonus +2 Wickets", Show ());
		Do ("click OnDailySpinBack");
		Assert.False (Find ("DailySpinPanel").activeSelf);
		Play (1);
		Do ("wait 7");
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 3", Show ());
		Assert.Contains ("Canvas/DailyPrizeWickets: (BONUS +2)", Show ());
		Do ("click PauseGame", "click MainMenu");
		Play (1);
		Do ("wait 7");
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 1", Show ());
		Do ("click PauseGame", "click MainMenu", "click OnDailySpin", "click Spin");
		Assert.Contains ("Canvas/DailySpin/DailySpinPanel/Prize: Spin again tomorrow", Show ());
	}

	[Fact]
	public void BonusRunsOverTheBestDoNotDoubleTheBalls ()
	{
		Register ();
		// Prize 1 gives bonus runs that pass the best score; after one ball the count must still
		// read 1.
		NextDraw (1, 6);
		Do ("click Spin");
		Play (3);
		NextBall ();
		Do ("wait 3");
		Assert.Contains ("Canvas/Balls: Balls : 1", Show ());
	}

	[Fact]
	public void PauseStopsTimeAndResumeResetAndMainMenuGoOn ()
	{
		Play (1);
		Do ("wait 1", "click PauseGame", "wait 0.5");
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("Canvas/PauseScreen/Paused: Paused", Show ());
		Do ("click ResumeGame");
		Assert.Equal (1f, Time.timeScale);
		Assert.DoesNotContain ("Canvas/PauseScreen/Paused: Paused", Show ());
		Do ("click PauseGame", "click ResumeGame", "wait 0.5");
		Assert.Equal (1f, Time.timeScale);
		Do ("click PauseGame", "wait 0.5", "click ResetGame", "wait 0.1");
		// ResetGame reloads the match scene, so "scene: MI" is logged twice, once per load.
		Assert.Equal (2, printed.Count (p => p == "scene: MI"));
		Assert.Equal (1f, Time.timeScale);
		Do ("click PauseGame", "click MainMenu");
		Assert.Equal ("IntroScene", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundPausesTheMatchButNotTheSaveMeScreen ()
	{
		Play (1);
		Do ("wait 1", "background", "wait 0.5");
		Assert.Contains ("Canvas/PauseScreen/Paused: Paused", Show ());
		Do ("click ResumeGame");
		Assert.Equal (1f, Time.timeScale);
		Miss ();
		// With save-me left on, the last miss brings the Save Me screen, and going to the
		// background there must not show the pause screen.
		Do ("wait 2.5", "background", "wait 0.5");
		var shown = Show ();
		Assert.Contains ("Canvas/SaveMeScreen/Panel/Title: Save Me", shown);
		Assert.DoesNotContain ("Canvas/PauseScreen/Paused: Paused", shown);
	}

	[Fact]
	public void SaveMeVideoGivesOneMoreWicketThenGameOver ()
	{
		Register ();
		Play (1);
		Miss ();
		Do ("wait 2.5");
		Assert.Contains ("Canvas/SaveMeScreen/Panel/Buttons/ShowVideoAds/Label: Get 1 more wicket", Show ());
		Do ("click ShowVideoAds");
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 1", Show ());
		Miss ();
		Do ("wait 2.5");
		Assert.Equal ("GameOverScene", Application.loadedLevelName);
		Do ("click Replay");
		Assert.Equal ("TeamSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RunsInAWicketUnlockOnceAMatch ()
	{
		Register ();
		Play (3);
		// Five sixes make 30 runs in one wicket; five more after the next wicket in the same match
		// unlock nothing, while a new match unlocks it again, making two.
		for (int i = 0; i < 5; i++) Hit ("Six", 7);
		Miss ();
		for (int i = 0; i < 5; i++) Hit ("Six", 7);
		Assert.Single (Social.achievements, "30RunsInAWicket");
		Do ("click PauseGame", "click MainMenu");
		Play (3);
		for (int i = 0; i < 5; i++) Hit ("Six", 7);
		Assert.Equal (2, Social.achievements.Count (a => a == "30RunsInAWicket"));
	}

	[Fact]
	public void AFlatShotIntoTheHandIsCaught ()
	{
		Register ();
		Play (1);
		// A two at force 0 is caught, taking the only wicket.
		Hit ("Two", 0);
		Assert.Contains ("Canvas/CATCHOUT_TXT: CAUGHT!", Show ());
		Assert.Contains ("Canvas/WicketsLeft: Wickets Left : 0", Show ());
		Assert.Equal (1, GameManager._obj._currentStats.s_catchout);
	}

	[Fact]
	public void AFiftysBallsReachTheStats ()
	{
		Register ();
		// With prize 3 the one missed ball already counts as the ball that reached fifty, and no
		// hundred is reached.
		NextDraw (3, 6);
		Do ("click Spin");
		Play (1);
		Miss ();
		Assert.Equal (1, GameManager._obj._currentStats.s_totalfifties);
		Assert.Equal (1, GameManager._obj._currentStats.s_ballsforfifty);
		Assert.Equal (0, GameManager._obj._currentStats.s_ballsforhundred);
	}
}
