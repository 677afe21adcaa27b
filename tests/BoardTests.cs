/*
 * Leaderboard and career tests: each plays a match through the GameTest helpers, then clicks board
 * or career buttons and checks the lines Show prints or the game logged. Rival puts a second
 * player on the test's own leaderboard server by posting to it directly, at the base address
 * LeaderboardDataUrl takes from the game's register link. PlayToGameOver sets
 * ThirdParties.i.isSaveMeOn to 0 first, so that once its misses take every wicket, the game is in
 * GameOverScene 2.5 s later.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	/// <summary>Another player, registered and scoring through the server's own protocol.</summary>
	void Rival (int score)
	{
		HttpClient http = new HttpClient ();
		string url = LeaderboardDataUrl ();
		JsonNode data = JsonNode.Parse (http.PostAsync (url + "register", new StringContent ("{\"uid\":\"rival\",\"pName\":\"rival\"}")).Result.Content.ReadAsStringAsync ().Result) ["data"];
		// The register answer's data gives dId and key; the hash is the lowercase hex SHA-1 of the
		// score's digits followed by key, so a score of 10 hashes "10" then the key.
		string hash = Convert.ToHexString (SHA1.HashData (Encoding.ASCII.GetBytes (score + (string)data ["key"]))).ToLowerInvariant ();
		// The same score is sent once with daily 0 and once with daily 1, so the rival stands on
		// both the daily and the all-time board.
		foreach (string daily in new[] { "0", "1" })
			http.PostAsync (url + "update_score", new StringContent ("{\"dId\":\"" + data ["dId"] + "\",\"score\":\"" + score + "\",\"ball\":\"3\",\"level\":\"1\",\"daily\":\"" + daily + "\",\"hash\":\"" + hash + "\"}")).Wait ();
	}

	static string LeaderboardDataUrl ()
	{
		return LeaderboardData._obj.link_register_user.Replace ("register", "");
	}

	void PlayToGameOver (int wickets, params string[] hits)
	{
		ThirdParties.i.isSaveMeOn = 0;
		Play (wickets);
		foreach (string hit in hits) Hit (hit, 7);
		for (int i = 0; i < wickets; i++) Miss ();
		Do ("wait 2.5");
		Assert.Equal ("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void AMatchsScoreShowsOnTheBoardsWithTheRankDailyAndAllTime ()
	{
		Register ("bob");
		Rival (10);
		PlayToGameOver (1, "Six");
		// On both tabs the rival's 10 outranks Bob's 6, giving rank 2; the two balls are the six
		// and the closing miss, and names show with a capital first letter.
		foreach (string tab in new[] { "SetWicketWiseLeaderboard1", "SetTypeWiseLeaderBoard1" }) {
			Do ("click " + tab, "wait 0.2");
			var shown = Show ();
			Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Rank: 2", shown);
			Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Score: 6", shown);
			Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Balls: 2", shown);
			Assert.Equal (new[] { "Rival", "Bob" }, shown.Where (s => s.Contains ("Strip(Clone)/Name")).Select (s => s.Split (": ") [1]));
		}
		Assert.Equal (6f, PlayerPrefs.GetFloat ("BEST_SCORE_1"));
		Do ("click HideLeaderboard");
		Assert.DoesNotContain (Show (), s => s.Contains ("Leaderboard/"));
	}

	[Fact]
	public void CareerSumsTheMatchesStats ()
	{
		Register ();
		PlayToGameOver (1, "Six", "Six");
		Do ("click ShowCareer", "wait 0.2");
		var shown = Show ();
		// Two sixes and one miss give 12 runs from 3 balls, a strike rate of 12 / 3 * 100 = 400,
		// two sixes and one bowled.
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Player/Rank: Global Rank : 1", shown);
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/Runs/Box/Value: 12", shown);
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/Balls/Box/Value: 3", shown);
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/StrikeRate/Box/Value: 400", shown);
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Records/Sixes/Box/Value: 2", shown);
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Records/Bowled/Box/Value: 1", shown);
	}

	[Fact]
	public void CareerFiguresReadTheServersDecimalPointOnACommaLocale ()
	{
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		Register ();
		PlayToGameOver (5, "Six");
		Do ("click ShowCareer", "wait 0.2");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Six runs over five wickets average 1.2; the culture is back to invariant before Show, so
		// "1,2" is the text set under de-DE, where reading the server's "1.2" with a point as
		// group separator would give 12.
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/Average/Box/Value: 1,2", Show ());
	}

	[Fact]
	public void BoardsAndCareerAreKeptForTheNextStart ()
	{
		Register ("ivy");
		PlayToGameOver (1, "Six");
		// Start relaunches on the same data folder, whose leaderboard.json the new server reads,
		// so the board and career shown come from what was saved.
		Start ();
		Do ("click ShowGlobalLeaderboard", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/ScrollView/Content/Strip(Clone)/Name: Ivy", Show ());
		Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Score: 6", Show ());
		Do ("click HideLeaderboard", "click ShowCareer", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/Runs/Box/Value: 6", Show ());
	}

	[Fact]
	public void ANewPlayersCareerIsADebut ()
	{
		Register ();
		Do ("click ShowCareer", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Player/Rank: Global Rank : Debut", Show ());
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Batting/Matches/Box/Value: 0", Show ());
		LeaderboardData._obj.SetTypeWiseLeaderBoard (2);
		Do ("wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/StatsRecord/Player/Rank: Global Rank : Debut", Show ());
	}

	[Fact]
	public void TheOneWicketBoardOpenedFirstAfterAThreeWicketMatchShowsItsRows ()
	{
		Register ();
		PlayToGameOver (3);
		Do ("click SetWicketWiseLeaderboard1", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/ScrollView/Content/Strip(Clone)/Name: Alice", Show ());
		Assert.DoesNotContain (printed, p => p.Contains ("Exception"));
	}

	[Fact]
	public void APlayerOnlyOnTodaysBoardGetsItsStrip ()
	{
		// With no Register, the match's score stands only on today's board, yet the global board
		// must still give it a strip at rank 1.
		PlayToGameOver (1, "Six");
		Do ("click MainMenu", "wait 0.2", "click ShowGlobalLeaderboard", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/ScrollView/Content/Strip(Clone)/Rank: 1", Show ());
	}

	[Fact]
	public void GooglePlayGetsTheNewBestAndShowsBoardsAndAchievements ()
	{
		Register ();
		PlayToGameOver (1, "Six");
		Assert.Contains ("social: score 6 on leaderboard_1_wicket", printed);
		Do ("click ShowLeaderboard", "click ShowAchievements");
		Assert.Contains ("  leaderboard_1_wicket: 6", printed);
		Assert.Contains ("social: achievements", printed);
	}
}
