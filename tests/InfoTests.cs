/*
 * Tests of the history, schedule, teams, points-table and share screens, driven by clicks and
 * checked through Show, Find and the lines the game logged.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InfoTests : GameTest
{
	[Fact]
	public void HistoryFallsBackToTheBundledListOneRowASeason ()
	{
		Do ("click ShowIPLHistory", "wait 0.2");
		Assert.Contains ("Canvas/Content/0/Winner: Rajasthan Royals", Show ());
		Assert.Contains ("Canvas/Content/8/RunnerUp: Royal Challengers Bangalore", Show ());
		Assert.Equal (18, Find ("Content").transform.childCount);
		Assert.Equal (63f * 14, Find ("Content").GetComponent<RectTransform> ().sizeDelta.y);
	}

	[Fact]
	public void ScheduleTeamsAndPoints ()
	{
		Do ("click ShowIPLSchedule");
		Assert.Contains ("Canvas/ViewResult/Result: Match Results", Show ());
		Do ("click HideResultPopup", "click MainMenu", "click ShowIPLTeams", "click ViewTeamDetails2");
		Assert.Equal ("teamDetail2", Find ("TeamDetail").GetComponent<Image> ().sprite.name);
		Assert.True (ThirdParties.i.b_isTeamViewOn);
		Do ("click HideTeamDetails");
		Assert.False (Find ("TeamDetail").activeSelf);
		Assert.False (ThirdParties.i.b_isTeamViewOn);
		Do ("click MainMenu", "click ShowIPLPointsTable");
		Assert.Equal ("IPLPoints", Application.loadedLevelName);
	}

	[Fact]
	public void ShareWritesAScreenshotAndOpensTheShareSheet ()
	{
		Do ("click SettingsBtnClicked", "click AllShare", "wait 0.6");
		string share = printed.Single (p => p.StartsWith ("share: "));
		// The share line ends, after its last " | ", with the path of the saved image.
		string png = share.Split (" | ").Last ();
		Assert.Equal (Path.Combine (Application.persistentDataPath, "myImage.png"), png);
		byte[] bytes = File.ReadAllBytes (png);
		Assert.Equal (new byte[] { 137, 80, 78, 71 }, bytes.Take (4));
		// A PNG holds its width big-endian in bytes 16 to 19, so the last two give 1280,
		// Screen.width in these tests.
		Assert.Equal (1280, (bytes [18] << 8) | bytes [19]);
		Assert.False (Find ("SettingScreen").activeSelf);
	}
}
