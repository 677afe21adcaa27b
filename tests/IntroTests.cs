/*
 * Intro-scene tests: name entry and registration, the welcome bar, avatar choice, settings, store
 * links, the back key's exit pop-up and the offline toast. Each test drives host commands through
 * Do, reads the scene through Show and Find, and checks saved settings through PlayerPrefs, which
 * live in the test's own data folder.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
	[Fact]
	public void NameEntryWelcomesAndRegistersWithZeroScores ()
	{
		// The entered name comes back as Shootman, in the welcome and on each of the 1, 3 and 5
		// wicket boards, where the new registration scores 0.
		Register ("shitman");
		Assert.Contains ("Canvas/NameBar/WelcomeText: Welcome Shootman", Show ());
		Assert.Equal (1, PlayerPrefs.GetInt ("P_REGISTEREDUSER"));
		Assert.NotEqual ("", PlayerPrefs.GetString ("m_key"));
		foreach (int wickets in new[] { 1, 3, 5 }) {
			Do ("click SetWicketWiseLeaderboard" + wickets, "wait 0.2");
			Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Score: 0", Show ());
			Assert.Contains ("Canvas/Leaderboard/ScrollView/Content/Strip(Clone)/Name: Shootman", Show ());
		}
	}

	[Fact]
	public void NameRules ()
	{
		// Leading spaces before the name make the welcome show ??? instead of a name.
		Register ("   bob");
		Assert.Contains ("Canvas/NameBar/WelcomeText: Welcome ???", Show ());
		// A saved name of three letters or more registers at the next start without asking.
		PlayerPrefs.SetString ("m_pname", "Carol");
		PlayerPrefs.SetInt ("P_REGISTEREDUSER", 0);
		Start ();
		Do ("wait 0.2");
		Assert.Equal (1, PlayerPrefs.GetInt ("P_REGISTEREDUSER"));
		Assert.DoesNotContain ("Canvas/EnterName/Prompt: Enter your name", Show ());
	}

	[Fact]
	public void NameEntryAfterAMatchStillPutsThePlayerOnTheAllTimeBoard ()
	{
		// The six is scored before the player registers; registering afterwards must still rank
		// the player 1 on the one-wicket type-wise board.
		Play (1);
		Hit ("Six", 7);
		Do ("click PauseGame", "click MainMenu");
		Register ();
		Do ("click SetTypeWiseLeaderBoard1", "wait 0.2");
		Assert.Contains ("Canvas/Leaderboard/YourScore/YourRank/Rank: 1", Show ());
	}

	[Fact]
	public void RegisteredPlayerIsWelcomedByNameWhenIntroSceneLoadsAgain ()
	{
		Register ("nora");
		Do ("click PlayBtn", "click MainMenu");
		Assert.Contains ("Canvas/NameBar/WelcomeText: Welcome Nora", Show ());
	}

	[Fact]
	public void EditNameOpensAndClosesTheNamePanel ()
	{
		Register ();
		Do ("click EditName");
		Assert.Contains ("Canvas/EnterName/Prompt: Enter your name", Show ());
		Assert.DoesNotContain ("Canvas/NameBar/WelcomeText: Welcome Alice", Show ());
		Do ("click HideEditName");
		Assert.DoesNotContain ("Canvas/EnterName/Prompt: Enter your name", Show ());
		Assert.Contains ("Canvas/NameBar/WelcomeText: Welcome Alice", Show ());
	}

	[Fact]
	public void AvatarIsChosenKeptAndShown ()
	{
		Register ();
		Do ("click AvatarSelected", "wait 0.3");
		// The avatar screen sits at x -3200 when closed and at 0 when shown, each after its 0.3 s
		// wait.
		Assert.Equal (-3200f, Find ("SelectAvatarScreen").GetComponent<RectTransform> ().anchoredPosition.x);
		Do ("click ShowAvatarScreen", "wait 0.3");
		Assert.Equal (0f, Find ("SelectAvatarScreen").GetComponent<RectTransform> ().anchoredPosition.x);
		Do ("click Avatar3", "click AvatarSelected", "wait 0.3");
		Assert.Equal (3, PlayerPrefs.GetInt ("P_SELECTED_AVATAR"));
		Assert.Equal ("avatar3", Find ("AvatarPicture").GetComponent<Image> ().sprite.name);
		Assert.Contains ("Canvas/NameBar/AvatarAction: Change Picture", Show ());
		Assert.Equal (-3200f, Find ("SelectAvatarScreen").GetComponent<RectTransform> ().anchoredPosition.x);
	}

	[Fact]
	public void SettingsTurnTheSoundOffAndStayOff ()
	{
		Do ("click SettingsBtnClicked", "wait 0.3");
		Assert.Contains ("Canvas/SettingScreen/SettingsLeft/SoundOnOff/Label: Sound On", Show ());
		Do ("click SoundOnOff");
		Assert.Contains ("Canvas/SettingScreen/SettingsLeft/SoundOnOff/Label: Sound Off", Show ());
		Assert.False (SoundManagaer._obj.introMusic.isPlaying);
		Do ("click HideSettingScreen", "wait 0.3");
		Assert.False (Find ("SettingScreen").activeSelf);
		// The restart reads the saved sound setting, so the intro music must still not play.
		Start ();
		Assert.False (SoundManagaer._obj.introMusic.isPlaying);
	}

	[Fact]
	public void StoreLinksAndPromotionOpenTheirPages ()
	{
		// The 0.6 s wait lets the promotion appear; the four clicks that follow give the four
		// store and search addresses checked below.
		Do ("wait 0.6", "click 2", "click PromotionYesClicked", "click SettingsBtnClicked", "click RateMyApp", "click ShowMoreGames");
		Assert.Contains ("url: market://details?id=com.example.game2", printed);
		Assert.Contains ("url: market://details?id=com.example.promotion", printed);
		Assert.Contains ("url: market://details?id=com.peltelix.t20cricket", printed);
		Assert.Contains ("url: market://search?q=peltelix", printed);
		Do ("click HideScrollView", "wait 0.6");
		Assert.DoesNotContain ("Canvas/MoreGames/Title: More Games", Show ());
		Assert.DoesNotContain ("Canvas/GamePromotion/Message: Try our new game?", Show ());
		// After a restart, answering no must close the promotion.
		Start ();
		Do ("click PromotionNoClicked");
		Assert.DoesNotContain ("Canvas/GamePromotion/Message: Try our new game?", Show ());
	}

	[Fact]
	public void BackKeyShowsTheExitPopUpWhereTheSceneHasOne ()
	{
		Do ("back");
		Assert.Contains ("Canvas/ExitPopUp/Question: Do you want to exit?", Show ());
		Do ("click noBtn");
		Assert.False (Find ("ExitPopUp").activeSelf);
		// The back key is pressed on the team scene too, where the test expects no exception, then
		// on the intro scene, where yes requests quit.
		Do ("click PlayBtn", "back", "click MainMenu", "back", "click yesBtn");
		Assert.True (Engine.QuitRequested);
		Assert.DoesNotContain (printed, p => p.Contains ("Exception"));
	}

	[Fact]
	public void OfflineEveryOnlineJobAsksForTheInternet ()
	{
		// After offline, each button must log exactly the one toast line, and none may leave
		// IntroScene.
		Do ("offline", "click SettingsBtnClicked", "wait 0.3");
		foreach (string button in new[] { "ShowIPLPointsTable", "ShowGlobalLeaderboard", "ShowCareer", "PromotionYesClicked", "RateMyApp", "ShowMoreGames", "AllShare", "ShowLeaderboard", "ShowAchievements" }) {
			printed.Clear ();
			Do ("click " + button);
			Assert.Equal (new[] { "toast: Check Your Internet Connection!" }, printed);
		}
		Assert.Equal ("IntroScene", Application.loadedLevelName);
	}
}
