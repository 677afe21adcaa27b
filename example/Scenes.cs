/*
 * Builds each scene from plain objects when the engine loads it by name. Register maps every scene
 * name, and each of the eight team names, to a builder method; Host.Start sets ServerUrl before
 * calling it and loading IntroScene. Each builder begins with Canvas, then hangs labels, buttons
 * and world objects off the canvas through Obj, Label, Btn and World, storing them in the scripts'
 * public fields. Buttons carry lambdas as onClick, which Host.Click finds by object name.
 * Off-screen positions and BottomAnchor decide which parts Host.Show lists until the scripts move
 * them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the scripts load by name, with the objects, children, prefabs, inspector
/// values and blank placeholder art that they look up, and wires each button to its methods.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The builders append "register", "leaderboard" and the other paths directly, with no
	/// separator, so any separator must already end this value; it is read when a scene is built,
	/// not when Register runs.
	/// </summary>
	public static string ServerUrl = "";
	public static readonly string[] Teams = { "MI", "CSK", "RCB", "KKR", "DD", "KXIP", "RR", "SRH" };

	public static void Register ()
	{
		// Builders run on each load, so reloading a scene rebuilds all its objects from scratch.
		Engine.Scenes ["IntroScene"] = Intro;
		Engine.Scenes ["TeamSelection"] = TeamSelection;
		Engine.Scenes ["MatchSelection"] = MatchSelection;
		Engine.Scenes ["GameOverScene"] = GameOver;
		Engine.Scenes ["IPLHistory"] = History;
		Engine.Scenes ["IPLSchedule"] = Schedule;
		Engine.Scenes ["IPLTeams"] = IplTeams;
		Engine.Scenes ["IPLPoints"] = Points;
		// Every team name maps to the same Match builder, so a team's scene differs from another
		// only in what the scripts read from GameManager.
		foreach (string team in Teams) Engine.Scenes [team] = Match;
	}

	/// <summary>
	/// Assumes every new object has a RectTransform, as Host.Visible does when it casts each
	/// transform; x and y set anchoredPosition, so x 1920 places an object 1920 from its anchor.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (x, y);
		return go;
	}

	static Text Label (string name, GameObject parent, string text)
	{
		// The label is a child of parent, so a button's text ends up as its own child 0 when Btn
		// adds no other child first.
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static GameObject Btn (string name, GameObject parent, Action click, string label = null)
	{
		// The Image goes on the same object as the Button and stays empty.
		GameObject go = Obj (name, parent);
		go.AddComponent<Image> ();
		go.AddComponent<Button> ().onClick = click;
		// An empty string still adds a Text child; only null leaves the button without one.
		if (label != null) Label ("Label", go, label);
		return go;
	}

	/// <summary>
	/// The sprite carries only a name.
	/// </summary>
	static Sprite Blank (string name) { return new Sprite { name = name }; }

	/// <summary>
	/// Names run from 0, so Blanks ("tab", 14) gives tab0 to tab13.
	/// </summary>
	static Sprite[] Blanks (string name, int count) { return Enumerable.Range (0, count).Select (i => Blank (name + i)).ToArray (); }

	/// <summary>
	/// Returns the same object so a call can be wrapped inline while being assigned.
	/// </summary>
	static GameObject Hidden (GameObject go) { go.SetActive (false); return go; }

	/// <summary>A scene's canvas with its ButtonHandler and TweenX.</summary>
	static ButtonHandler Canvas (out GameObject canvas, string title)
	{
		// TweenX sits at the root, outside the canvas, one per built scene.
		Obj ("TweenX").AddComponent<TweenX> ();
		canvas = Obj ("Canvas");
		if (title != null) Label ("Title", canvas, title);
		// The ButtonHandler is a child of the canvas, after the title when there is one.
		return Obj ("ButtonHandler", canvas).AddComponent<ButtonHandler> ();
	}

	/// <summary>Buttons each named after the ButtonHandler method it calls.</summary>
	static void Menu (GameObject canvas, ButtonHandler bh, params string[] methods)
	{
		// Button name and method name are the same string, so "click PlayBtn" reaches
		// ButtonHandler.PlayBtn through Engine.Send; foreach gives each lambda its own method.
		foreach (string method in methods) Btn (method, canvas, () => Engine.Send (bh, method));
	}

	static void Intro ()
	{
		// The objects kept across scenes come first, so their Awake runs before the others'.
		GameManager gm = Obj ("GameManager").AddComponent<GameManager> ();
		// Fifteen avatar sprites, one for each of the fifteen Avatar buttons that Avatars builds.
		gm._avatarSprite = Blanks ("avatar", 15);
		gm.nightBg = Blank ("nightBg");
		// The loading pop-up starts hidden; GameManager.ShowPreloader finds its children by the
		// names Title and Message given below.
		gm.Preloader = Hidden (Obj ("Preloader", gm.gameObject));
		Label ("Title", gm.Preloader, "");
		Label ("Message", gm.Preloader, "");
		ThirdParties tp = Obj ("ThirdParties").AddComponent<ThirdParties> ();
		tp.leaderboardID_1 = "leaderboard_1_wicket";
		tp.leaderboardID_3 = "leaderboard_3_wickets";
		tp.leaderboardID_5 = "leaderboard_5_wickets";
		tp.gamePromotionLink = "market://details?id=com.example.promotion";
		// Two entries, as many as the MoreGames buttons named 1 and 2 built below.
		for (int i = 1; i <= 2; i++) tp.moreGamesList.Add (new ThirdParties.MoreGamesData { game_link = "market://details?id=com.example.game" + i });
		SoundManagaer sm = Obj ("SoundManagaer").AddComponent<SoundManagaer> ();
		// Nine sources on one object; the next lines hand them out by index, so sources [0] is the
		// intro music and sources [8] the swoosh.
		AudioSource[] sources = Enumerable.Range (0, 9).Select (i => sm.gameObject.AddComponent<AudioSource> ()).ToArray ();
		foreach (AudioSource s in sources) s.clip = new AudioClip ();
		sm.introMusic = sources [0]; sm.countDownSound = sources [1]; sm.crowdSound = sources [2];
		sm.iplHornSound = sources [3]; sm.ballHitSound = sources [4]; sm.bowledSound = sources [5];
		sm.sixHitSound = sources [6]; sm.mileStoneSound = sources [7]; sm.swooshSound = sources [8];

		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "Cricket");
		Menu (canvas, bh, "PlayBtn", "SettingsBtnClicked", "ShowAvatarScreen", "OnDailySpin", "ShowGlobalLeaderboard", "ShowCareer",
			"ShowIPLSchedule", "ShowIPLTeams", "ShowIPLPointsTable", "ShowIPLHistory");

		GameObject nameBar = Obj ("NameBar", canvas);
		// Placed 10000 out on both axes, so Host.Visible hides it unless the screen is at least
		// that large.
		GameObject enter = Obj ("EnterName", canvas, 10000f, 10000f);
		RegesterUserScreen reg = enter.AddComponent<RegesterUserScreen> ();
		reg.link_register_user = ServerUrl + "register";
		reg.link_update_score = ServerUrl + "update_score";
		Label ("Prompt", enter, "Enter your name");
		Btn ("ContinueGame", enter, () => reg.ContinueGame ());
		// The handler runs first, then the registration screen, for both the hide and the edit
		// buttons.
		Btn ("HideEditName", enter, () => { bh.HideEditName (); reg.HideEnterNameBg (); });
		bh.EnterName = enter;
		// The same label and button go to both scripts, so either one showing or hiding them
		// changes what the other sees.
		bh.WelcomeText = reg.WelcomeText = Label ("WelcomeText", nameBar, "Welcome").gameObject;
		bh.EditButn = reg.EditButn = Btn ("EditName", nameBar, () => { bh.EditName (); reg.EditName (); });

		GameObject settings = Obj ("SettingScreen", canvas);
		// Left starts at x 1920 and right at -3200, both off to the sides until tweened in.
		GameObject left = Obj ("SettingsLeft", settings, 1920f), right = Obj ("SettingsRight", settings, -3200f);
		// The empty label gives the button the Text child that SoundManagaer.toggleSoundButton
		// writes "Sound On" or "Sound Off" into.
		sm.soundHandler = Btn ("SoundOnOff", left, () => bh.SoundOnOff (), "");
		Btn ("AllShare", left, () => bh.AllShare ());
		Btn ("RateMyApp", left, () => bh.RateMyApp ());
		Btn ("ShowMoreGames", left, () => bh.ShowMoreGames ());
		Btn ("ShowLeaderboard", right, () => bh.ShowLeaderboard ());
		Btn ("ShowAchievements", right, () => bh.ShowAchievements ());
		Btn ("HideSettingScreen", right, () => bh.HideSettingScreen ());
		bh.SettingScreen = settings;

		bh.ExitPopUp = Hidden (Obj ("ExitPopUp", canvas));
		Label ("Question", bh.ExitPopUp, "Do you want to exit?");
		// Yes and no call the same method; Host.Click sets
		// EventSystem.current.currentSelectedGameObject to the pressed button before invoking it.
		Btn ("yesBtn", bh.ExitPopUp, () => bh.ExitPopClicked ());
		Btn ("noBtn", bh.ExitPopUp, () => bh.ExitPopClicked ());

		// Starts 1000 above its anchor, out of view on screens no taller than that.
		bh.moreGames = Obj ("MoreGames", canvas, 0f, 1000f);
		bh.moreGames.AddComponent<TweenY> ();
		Label ("Title", bh.moreGames, "More Games");
		for (int i = 1; i <= 2; i++) {
			GameObject item = null;
			// The lambda captures the variable, not its value at that moment, so by click time
			// item holds the button Btn returned; declaring it inside the loop gives each button
			// its own.
			item = Btn (i.ToString (), bh.moreGames, () => bh.MoreGamesButtonClick (item));
		}
		Btn ("HideScrollView", bh.moreGames, () => bh.HideScrollView ());

		DailySpin ds = Obj ("DailySpin", canvas).AddComponent<DailySpin> ();
		// Hidden until DailySpin.ShowDailySpin opens it.
		ds._spinPanel = Hidden (Obj ("DailySpinPanel", ds.gameObject));
		ds._prizeText = Label ("Prize", ds._spinPanel, "Spin the wheel!");
		Btn ("Spin", ds._spinPanel, () => ds.Spin ());
		Btn ("OnDailySpinBack", ds._spinPanel, () => bh.OnDailySpinBack ());

		IntroScenePlay play = Obj ("IntroScenePlay", canvas).AddComponent<IntroScenePlay> ();
		// IntroScenePlay.Start shows or hides this from the promotion link set on ThirdParties
		// above.
		play._gamePromotion = Obj ("GamePromotion", canvas);
		Label ("Message", play._gamePromotion, "Try our new game?");
		Btn ("PromotionYesClicked", play._gamePromotion, () => bh.PromotionYesClicked ());
		Btn ("PromotionNoClicked", play._gamePromotion, () => bh.PromotionNoClicked ());

		// The same leaderboard and avatar screens are built again in GameOver, there with the
		// avatar picture under the stats record.
		Leaderboard (canvas, bh);
		Avatars (canvas, bh, nameBar);
	}

	static LeaderboardData Leaderboard (GameObject canvas, ButtonHandler bh)
	{
		// Starts at x 2000, off to the right until moved in.
		GameObject panel = Obj ("Leaderboard", canvas, 2000f, -20f);
		LeaderboardData lb = panel.AddComponent<LeaderboardData> ();
		lb.m_leaderboard = panel;
		lb.link_register_user = ServerUrl + "register";
		lb.link_update_score = ServerUrl + "update_score";
		lb.link_get_leaderboard = ServerUrl + "leaderboard";
		lb.link_update_personal_stats = ServerUrl + "update_stats";
		lb.get_personal_stats = ServerUrl + "stats";
		// Fourteen distinct blanks, one for each tab sprite field, assigned by index below.
		Sprite[] s = Blanks ("tab", 14);
		lb._btnSprite = s [0]; lb._btnOriginalSprite = s [1];
		lb._dailySelectedSprite = s [2]; lb._alltimeSelectedSprite = s [3]; lb._careerSelectedSprite = s [4];
		lb._1WicketSelectSprite = s [5]; lb._3WicketSelectSprite = s [6]; lb._5WicketSelectSprite = s [7];
		lb._dailyOriginalSprite = s [8]; lb._alltimeOriginalSprite = s [9]; lb._careerOriginalSprite = s [10];
		lb._1WicketOriginalSprite = s [11]; lb._3WicketOriginalSprite = s [12]; lb._5WicketOriginalSprite = s [13];

		// Children 5 to 10 are the tabs LeaderboardData swaps; each has its Text as child 0.
		GameObject buttons = Obj ("Buttons", panel);
		lb.buttonsParent = buttons.transform;
		Btn ("HideLeaderboard", buttons, () => lb.HideLeaderboard ());
		// These four fillers occupy children 1 to 4, so the tab buttons after them land at 5 to
		// 10.
		for (int i = 1; i <= 4; i++) Obj ("Frame" + i, buttons);
		lb._1Wicket = Btn ("SetWicketWiseLeaderboard1", buttons, () => lb.SetWicketWiseLeaderboard (1), "1 Wicket");
		lb._3Wicket = Btn ("SetWicketWiseLeaderboard3", buttons, () => lb.SetWicketWiseLeaderboard (3), "3 Wickets");
		lb._5Wicket = Btn ("SetWicketWiseLeaderboard5", buttons, () => lb.SetWicketWiseLeaderboard (5), "5 Wickets");
		Btn ("SetTypeWiseLeaderBoard0", buttons, () => lb.SetTypeWiseLeaderBoard (0), "Daily");
		Btn ("SetTypeWiseLeaderBoard1", buttons, () => lb.SetTypeWiseLeaderBoard (1), "All Time");
		Btn ("ShowCareer", buttons, () => bh.ShowCareer (), "Career");

		lb._heading = Label ("Heading", panel, "Rank Name Score Balls").gameObject;
		lb._scrollView = Obj ("ScrollView", panel);
		lb._parentLeaderboardData = Obj ("Content", lb._scrollView);
		lb._yourScore = Obj ("YourScore", panel);
		lb.youRank = Obj ("YourRank", lb._yourScore);
		// Built at the root, not under the panel, and registered as a prefab for rows to be copied
		// from.
		GameObject strip = Obj ("Strip");
		Obj ("Bg", strip).AddComponent<Image> ();
		foreach (string column in new[] { "Rank", "Name", "Score", "Balls" }) {
			Label (column, lb.youRank, "");
			// Each column goes both to YourRank and to the strip, in the same order; the strip's
			// Bg comes first, so its Rank is child 1 while YourRank's is child 0.
			Label (column, strip, "");
		}
		Engine.Prefab (strip);
		lb.m_strip = strip;

		// StatsRecord: child 1 holds the name and rank, children 2 and 3 rows 1 to 7 of figures.
		lb._StatsRecord = Obj ("StatsRecord", panel);
		Obj ("Avatar", lb._StatsRecord);
		GameObject player = Obj ("Player", lb._StatsRecord);
		Obj ("Bg", player);
		Label ("Name", player, "");
		Label ("Rank", player, "");
		foreach (string[] rows in new[] {
			new[] { "Batting", "Matches", "Runs", "Balls", "Outs", "Highest", "StrikeRate", "Average" },
			new[] { "Records", "Hundreds", "Fifties", "Thirties", "Sixes", "Fours", "Caught", "Bowled" } }) {
			GameObject table = Obj (rows [0], lb._StatsRecord);
			Obj ("Heading", table);
			// Each row nests Row, Box, Value, so the Batting table's child 1 is Matches and child
			// 7 is Average.
			foreach (string row in rows.Skip (1)) Label ("Value", Obj ("Box", Obj (row, table)), "");
		}
		return lb;
	}

	static void Avatars (GameObject canvas, ButtonHandler bh, GameObject shownIn)
	{
		AvatarScript av = Obj ("AvatarScript", canvas).AddComponent<AvatarScript> ();
		// Starts at x -3200, off to the left.
		bh.SelectAvatarScreen = Obj ("SelectAvatarScreen", canvas, -3200f);
		av._avatarContainer = Obj ("AvatarContainer", bh.SelectAvatarScreen);
		// Fifteen buttons, all calling AvatarClicked with no argument; which one was pressed is
		// available only through EventSystem.current.currentSelectedGameObject, which Host.Click
		// sets.
		for (int i = 0; i < 15; i++) Btn ("Avatar" + i, av._avatarContainer, () => av.AvatarClicked ());
		Btn ("AvatarSelected", bh.SelectAvatarScreen, () => bh.AvatarSelected ());
		Btn ("HideAvatarScreen", bh.SelectAvatarScreen, () => bh.HideAvatarScreen ());
		// In IntroScene these go under the name bar; in GameOver under the stats record's child 0,
		// which leaves its children 1 to 3 in place.
		av._avatarClip = Obj ("AvatarPicture", shownIn);
		av._avatarClip.AddComponent<Image> ();
		av._avatarAction = Label ("AvatarAction", shownIn, "Set Picture").gameObject;
	}

	static void TeamSelection ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, null);
		bh.SelectTeamText = Label ("SelectTeamText", canvas, "Select Team").gameObject;
		// foreach gives each lambda its own team, so SelectTeamRCB passes "RCB".
		foreach (string team in Teams) Btn ("SelectTeam" + team, canvas, () => bh.SelectTeam (team), team);
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}

	static void MatchSelection ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, null);
		bh.SelectMatchText = Label ("SelectMatchText", canvas, "Select Match").gameObject;
		// Buttons PlayGame1, PlayGame3 and PlayGame5 each pass their own wicket count.
		foreach (int wickets in new[] { 1, 3, 5 }) Btn ("PlayGame" + wickets, canvas, () => bh.PlayGame (wickets), wickets + " Wicket Match");
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}

	static GameObject World (string name, GameObject parent, float x, float y, float width = 0f, float height = 0f)
	{
		GameObject go = Obj (name, parent);
		// Set after Obj has set the anchored position to zero, so the world position is what
		// counts here.
		go.transform.localPosition = new Vector3 (x, y, 0f);
		// A width of 0 adds no collider, as for the arrow.
		if (width > 0f) go.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return go;
	}

	/// <summary>
	/// The match: the signs stand in a column at the right edge (Six highest, One lowest) where the
	/// struck ball's flights reach them; the stumps stand behind the batsman in the path of an unhit
	/// ball; the catching hand stands low in front of him, in the path of the flattest shots.
	/// </summary>
	static void Match ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, null);
		Camera cam = Obj ("Main Camera").AddComponent<Camera> ();
		Obj ("inGameBg").AddComponent<SpriteRenderer> ().sprite = Blank ("dayBg");
		GameObject runs = Obj ("Runs_container");
		// Each tuple is name, centre y and collider height; the boxes touch without gaps: Six
		// spans 2 to 5, Four about 0.47 to 2, Three -1.5 to 0.47, Two -2.5 to -1.5 and One -4 to
		// -2.5.
		foreach (var sign in new[] { ("Six", 3.5f, 3f), ("Four", 1.235f, 1.53f), ("Three", -0.515f, 1.97f), ("Two", -2f, 1f), ("One", -3.25f, 1.5f) }) {
			GameObject go = World (sign.Item1, runs, -1.4f, sign.Item2, 1f, sign.Item3);
			go.AddComponent<Animator> ();
			Obj ("Face", go);
		}
		// The stumps stand one unit behind the batsman at x -4.5, their collider 0.6 wide and 1.6
		// high.
		World ("Stumps", null, -5.5f, -2.7f, 0.6f, 1.6f).AddComponent<Animator> ();
		World ("Wicket_hand", null, 2f, -3.4f, 0.6f, 0.5f);
		World ("arrow", null, 0f, -1f);
		Obj ("FireworksPosition");
		foreach (var anim in new[] { ("SIX_TXT", "SIX!"), ("FOUR_TXT", "FOUR!"), ("BOWLEDOUT_TXT", "BOWLED!"), ("CATCHOUT_TXT", "CAUGHT!") })
			Label (anim.Item1, canvas, anim.Item2).gameObject.AddComponent<Animator> ();

		GameObject batsman = World ("Batsman", null, -4.5f, -2f);
		batsman.AddComponent<Animator> ();
		PlayerController pc = batsman.AddComponent<PlayerController> ();
		pc._cam = cam;
		pc.Runs_container_new = Obj ("Runs_container_new");
		// An empty array, so the player controller has no firework objects to use.
		pc.Fireworks = new GameObject[0];
		pc.scoreText = Label ("Score", canvas, "").gameObject;
		pc.ballsText = Label ("Balls", canvas, "Balls : 0").gameObject;
		pc.bestScoreText = Label ("Best", canvas, "").gameObject;
		pc.wicketsLeftText = Label ("WicketsLeft", canvas, "").gameObject;
		pc.RunsText = Hidden (Label ("RunsText", canvas, "Runs").gameObject);
		pc.ScoreBoard = Hidden (Obj ("ScoreBoard", canvas));
		// Six digit columns, each holding labels 0 to 9; only Digit0 starts active.
		for (int c = 0; c < 6; c++) {
			GameObject column = Obj ("Digit" + c, pc.ScoreBoard);
			for (int d = 0; d < 10; d++) Label (d.ToString (), column, d.ToString ());
			if (c > 0) column.SetActive (false);
		}
		pc.tapToplay = Label ("TapToPlay", canvas, "Tap to play").gameObject;
		pc.HighScore_popup = Obj ("HighScorePopup", canvas);
		Label ("Message", Obj ("Panel", pc.HighScore_popup), "New High Score!");
		Label ("BonusRunsDetails", pc.HighScore_popup, "");
		Btn ("PauseGame", canvas, () => bh.PauseGame ());
		pc.pauseScreen = Hidden (Obj ("PauseScreen", canvas));
		Label ("Paused", pc.pauseScreen, "Paused");
		// The pause menu halves start off to the left and right, as the settings halves do.
		GameObject pauseLeft = Obj ("PauseLeft", pc.pauseScreen, -3200f), pauseRight = Obj ("PauseRight", pc.pauseScreen, 1920f);
		Btn ("ResumeGame", pauseLeft, () => bh.ResumeGame ());
		Btn ("ResetGame", pauseLeft, () => bh.ResetGame ());
		// Three buttons in this scene are named MainMenu; Host.Click takes the first active one,
		// and all three call bh.MainMenu.
		Btn ("MainMenu", pauseRight, () => bh.MainMenu ());
		pc.SoundHandler = Hidden (Btn ("SoundOnOff", canvas, () => bh.SoundOnOff (), ""));

		pc.CountDownObj = Obj ("CountDown", canvas);
		pc.CountDownObj.AddComponent<Image> ();
		pc.CountDownObj.AddComponent<TweenY> ();
		// Five countdown sprites, countdown0 to countdown4, and two free-hit ball sprites.
		pc._CountDownImages = Blanks ("countdown", 5).ToList ();
		pc._FreeHitBallImages = Blanks ("freeHitBall", 2).ToList ();
		// With BottomAnchor and y -100, Host.Visible keeps this out of view until something raises
		// it to y 0 or above; the same holds for the other bottom-anchored panels below.
		pc._FreeHitCounter = Obj ("FreeHitCounter", canvas, 0f, -100f);
		pc._FreeHitCounter.AddComponent<BottomAnchor> ();
		GameObject balls = Obj ("BallContainer", pc._FreeHitCounter);
		for (int i = 0; i < 6; i++) {
			GameObject ball = Obj ("Ball" + i, balls);
			ball.AddComponent<Image> ();
			Label ("Text", ball, "");
		}
		pc._FreeHitMessage = Obj ("FreeHitMessage", canvas, 0f, -200f);
		pc._FreeHitMessage.AddComponent<BottomAnchor> ();
		pc._FreeHitMessage.AddComponent<Image> ();
		// Five letter labels, the last one carrying " HIT".
		foreach (string letter in new[] { "F", "R", "E", "E", " HIT" }) Label ("Letter", pc._FreeHitMessage, letter);
		pc._DailyPrizeRuns = Obj ("DailyPrizeRuns", canvas, 65f, -50f);
		pc._DailyPrizeRuns.AddComponent<BottomAnchor> ();
		Label ("Runs", pc._DailyPrizeRuns, "");
		pc._DailyPrizeWickets = Label ("DailyPrizeWickets", canvas, "").gameObject;
		// Label passes no position to Obj, so the anchored position is set afterwards.
		pc._DailyPrizeWickets.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (530f, -50f);
		pc._DailyPrizeWickets.AddComponent<BottomAnchor> ();

		// SaveMeScreen: child 1 holds the sharing options (0), the title (2) and the menu (4) with
		// the menu button (0) and the sound button (1).
		pc.SaveMeScreen = Hidden (Obj ("SaveMeScreen", canvas));
		Obj ("Bg", pc.SaveMeScreen);
		GameObject panel = Obj ("Panel", pc.SaveMeScreen);
		Btn ("AllShare", Obj ("SharingOptions", panel), () => bh.AllShare ());
		Obj ("Frame", panel);
		Label ("Title", panel, "Save Me");
		GameObject saveButtons = Obj ("Buttons", panel);
		// saveMeButtons [0] is the no-video note, shown at start; [1] is the video button, hidden.
		GameObject noVideo = Label ("NoVideo", saveButtons, "No video available").gameObject;
		GameObject video = Hidden (Btn ("ShowVideoAds", saveButtons, () => pc.ShowVideoAds ()));
		// Btn got no label, so this Text is the video button's only child.
		pc.wicket_text = Label ("Label", video, "Watch a video");
		pc.saveMeButtons = new[] { noVideo, video };
		GameObject menu = Obj ("Menu", panel);
		Btn ("MainMenu", menu, () => bh.MainMenu ());
		Btn ("SoundOnOff", menu, () => bh.SoundOnOff ());

		// The bowled ball is a prefab with a 0.3 collider, handed to the player controller as a
		// one-element array.
		GameObject bowled = World ("Ball", null, 0f, 0f, 0.3f, 0.3f);
		bowled.AddComponent<BallController> ();
		Engine.Prefab (bowled);
		pc.ballObject_Bowl = new[] { bowled };
		GameObject struck = World ("ballHit", null, 0f, 0f, 0.3f, 0.3f);
		// The struck ball's trail starts hidden; the ball also gets a Rigidbody2D before being
		// made a prefab.
		Hidden (Obj ("Trail", struck));
		struck.AddComponent<Rigidbody2D> ();
		struck.AddComponent<BallhitController> ();
		Engine.Prefab (struck);
		pc.ballObject_Bat = struck;
	}

	static void GameOver ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "Game Over");
		Menu (canvas, bh, "Replay", "MainMenu", "ShowGameOver_LB", "ShowGlobalLeaderboard", "ShowCareer", "ShowLeaderboard", "ShowAchievements", "AllShare", "RateMyApp");
		// Starts 2000 above its anchor, and is handed to the leaderboard built next.
		GameObject team = Obj ("TeamLeaderboard", canvas, 0f, 2000f);
		LeaderboardData lb = Leaderboard (canvas, bh);
		lb.teamLeaderboard = team.transform;
		// Child 0 of the stats record is its Avatar object.
		Avatars (canvas, bh, lb._StatsRecord.transform.GetChild (0).gameObject);
	}

	static void History ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "IPL History");
		IPLHistory history = Obj ("IPLHistory", canvas).AddComponent<IPLHistory> ();
		history._parent = Obj ("Content", canvas);
		// The scroll rect field holds the Content object's own RectTransform.
		history._scorllRect = history._parent.GetComponent<RectTransform> ();
		// A root-level prefab with four column labels, copied for each history row.
		GameObject strip = Obj ("HistoryStrip");
		foreach (string column in new[] { "Winner", "RunnerUp", "Season", "Result" }) Label (column, strip, "");
		Engine.Prefab (strip);
		history._historyStrip = strip;
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}

	static void Schedule ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "IPL Schedule");
		Obj ("Schedule", canvas).AddComponent<Image> ().sprite = Blank ("schedule");
		GameObject result = Obj ("ViewResult", canvas);
		Label ("Result", result, "Match Results");
		Btn ("HideResultPopup", result, () => bh.HideResultPopup ());
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}

	static void IplTeams ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "IPL Teams");
		IPLTeamDetail detail = Obj ("IPLTeamDetail", canvas).AddComponent<IPLTeamDetail> ();
		for (int i = 0; i < Teams.Length; i++) {
			int index = i;
			// index is copied each pass because the for variable is shared: without it every
			// button would read i after the loop, 8, past the last of the eight sprites.
			Btn ("ViewTeamDetails" + i, canvas, () => bh.ViewTeamDetails (index), Teams [i]);
		}
		detail._teamDetail = Hidden (Obj ("TeamDetail", canvas));
		detail._teamDetail.AddComponent<Image> ();
		// One sprite a team, so any index from these buttons is within range.
		detail._teamDetailSprites = Blanks ("teamDetail", Teams.Length);
		Btn ("HideTeamDetails", detail._teamDetail, () => bh.HideTeamDetails (), "Close");
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}

	static void Points ()
	{
		GameObject canvas;
		ButtonHandler bh = Canvas (out canvas, "IPL Points Table");
		Obj ("PointsTable", canvas).AddComponent<Image> ().sprite = Blank ("pointsTable");
		Btn ("MainMenu", canvas, () => bh.MainMenu ());
	}
}
