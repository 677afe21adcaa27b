/*
 * Holds the callbacks for the UI buttons across the game's scenes. Menu and selection buttons save
 * the chosen team and wicket count on GameManager before loading the scene that reads them. Pause,
 * resume, reset and main-menu buttons put back the global time scale, audio pause and
 * GameManager's pause flag. Online features first check connectivity and otherwise show a toast.
 * Panels slide through TweenX. Sharing takes a screenshot after a delay and passes the file path
 * to the native share call. Other scripts reach the latest instance through the static _obj set in
 * Start.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class ButtonHandler : MonoBehaviour {
	
	public static ButtonHandler _obj;
	public RectTransform _rect;
	
	private bool b_IsTeamSelected;
	private bool b_isWicketsSelected;
	
	public GameObject SelectTeamText;
	public GameObject SelectMatchText;
	private string TeamSelected;
	public GameObject moreGames;
	public bool b_isMoreGamesOn;
	public bool b_isSettingsOn;

	public GameObject EnterName;
	public GameObject EditButn;
	public GameObject WelcomeText;
	
	public GameObject SettingScreen;
	public GameObject SelectAvatarScreen;
	public GameObject ExitPopUp;

	string img_path;
	void Start () {

		_obj = this;

        // SettingScreen is optional per scene. It starts inactive, and SettingsBtnClicked
        // activates it before sliding its two children in.
        if (SettingScreen)
        {
            SettingScreen.SetActive(false);
        }
	}

	public void SoundOnOff ()
	{
		SoundManagaer._obj.soundOnOff ();
	}

	public void PlayBtn ()
	{
		GameManager._obj.CURRENT_SCREEN = "TeamSelection";
		Application.LoadLevel ("TeamSelection");
	}

	public void HideResultPopup ()
	{
		// GameObject.Find only returns active objects, so this does nothing when the popup is
		// already hidden; the same holds in HideTeamDetails.
		GameObject _go = GameObject.Find ("ViewResult");

		if (_go) {

			_go.SetActive (false);
			ThirdParties.i.b_isViewResultOn = false;
		}
	}

	public void EditName ()
	{
		GameManager._obj.b_editName = true;
		EnterName.SetActive (true);
		EnterName.transform.GetComponent <RectTransform> ().anchoredPosition = new Vector2 (0, 0);
		EditButn.SetActive (false);
		WelcomeText.SetActive (false);
	}

	public void HideEditName ()
	{
		GameManager._obj.b_editName = false;
		EnterName.SetActive (false);
		// Besides being deactivated, the name field is moved far off-screen, and EditName puts it
		// back at the anchored origin.
		EnterName.transform.GetComponent <RectTransform> ().anchoredPosition = new Vector2 (10000f, 10000f);
		EditButn.SetActive (true);
		WelcomeText.SetActive (true);
	}

	public void ViewTeamDetails (int index)
	{
		IPLTeamDetail._obj.SetTeamDetails (index);
	}
		
	public void ShowIPLSchedule ()
	{
		ThirdParties.i.RequestInterstitial ();	
		Application.LoadLevel ("IPLSchedule");
	}

	public void ShowIPLTeams ()
	{
		ThirdParties.i.RequestInterstitial ();	
		Application.LoadLevel ("IPLTeams");
	}

	public void ShowIPLPointsTable ()
	{
		if(ThirdParties.i.IsInternetAvailable ())
		{
			ThirdParties.i.RequestInterstitial ();	
			Application.LoadLevel ("IPLPoints");
		}else
		{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");
		}
	}

	public void ShowIPLHistory ()
	{
		ThirdParties.i.RequestInterstitial ();	
		Application.LoadLevel ("IPLHistory");
	}

	public void HideTeamDetails ()
	{
		GameObject _go = GameObject.Find ("TeamDetail");

		if (_go) {

			_go.SetActive (false);
			ThirdParties.i.b_isTeamViewOn = false;
		}
	}

	private void EnableSelectTeamTex ()
	{
		SelectTeamText.SetActive (true);
	}

	private void EnableSelectMatchText ()
	{
		SelectMatchText.SetActive (true);
	}

	public void SelectTeam (string team)
	{
		TeamSelected = team;
		// The team string is stored on GameManager because PlayGame later loads a scene with
		// exactly this name.
		GameManager._obj.SELECTED_TEAM = team;

		if (!b_IsTeamSelected) 
		{
			GameManager._obj.CURRENT_SCREEN = "MatchSelection";
			Application.LoadLevel ("MatchSelection");
		}
	}

	public void SetActive_TeamSelection ()
	{
	}

	public void Deactive_TeamSelection ()
	{
		SelectTeamText.SetActive (false);
	}

	public void SetActive_MatchSelection ()
	{
	}

	public void Deactive_MatchSelection ()
	{
	}

	public void NextTeam ()
	{

	}

	public void PreviousTeam ()
	{

	}

	public void OnDailySpin ()
	{
		DailySpin._obj.ShowDailySpin ();
	}

	public void OnDailySpinBack ()
	{
		DailySpin._obj.HideDailySpin ();	
	}

	public void PlayGame (int wickets)
	{
		// Only the first call on this instance logs, stops the intro music, stores the wicket
		// count and loads the team's scene; later taps do nothing.
		if (!b_isWicketsSelected) {

			ThirdParties.i.FlurryEvents ("Team " + GameManager._obj.SELECTED_TEAM + " with " + wickets + " Wickets");
			ThirdParties.i.GA_LogScreen ("Team " + GameManager._obj.SELECTED_TEAM + " with " + wickets + " Wickets");
			SoundManagaer._obj.StopIntroMusic ();
			b_isWicketsSelected = true;
			GameManager._obj.WICKETS_SELECTED = wickets;
			Application.LoadLevel (GameManager._obj.SELECTED_TEAM);
		}
	}

	public void ResetGame ()
	{
		// The time scale, audio pause and pause flag are global and outlive a scene load, so they
		// are reset before the current scene is reloaded.
		Time.timeScale = 1.0f; 
		AudioListener.pause = false;
		SoundManagaer._obj.StopAllSounds ();
		GameManager._obj.b_isGamePaused = false;
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void Replay ()
	{
		ThirdParties.i.FlurryEvents ("Replay with team " + GameManager._obj.SELECTED_TEAM);
		ThirdParties.i.GA_LogScreen ("Replay with team " + GameManager._obj.SELECTED_TEAM);
		Application.LoadLevel ("TeamSelection");
	}

	public void PauseGame ()
	{
		PlayerController._obj.PauseGame ();
	}

	public void ResumeGame ()
	{
		Time.timeScale = 1.0f;
		GameManager._obj.b_isGamePaused = false;
		PlayerController._obj.ResumeGame ();
	}

	public void ShowAvatarScreen()
	{
		SoundManagaer._obj.PlaySwooshSound ();
		TweenX._obj.MoveObject(SelectAvatarScreen,0.5f,0.25f);
		// Show and hide set the two GameManager flags in opposite ways: while the avatar screen is
		// on, the leaderboard flag is off.
		GameManager._obj.b_isLeaderboardOn = false;
		GameManager._obj.b_isAvatarScreenOn = true;
		AvatarScript._obj.HighlightSelectedAvatar ();
	}

	public void HideAvatarScreen()
	{
		SoundManagaer._obj.PlaySwooshSound ();
		TweenX._obj.MoveObject(SelectAvatarScreen,-2.0f,0.25f);
		GameManager._obj.b_isLeaderboardOn = true;
		GameManager._obj.b_isAvatarScreenOn = false;
	}

	public void AvatarSelected()
	{
		AvatarScript._obj.SetAvatar ();
	}

	public void MainMenu ()
	{
		SoundManagaer._obj.StopAllSounds ();
		GameManager._obj.b_isGamePaused = false;
		AudioListener.pause = false;
		Time.timeScale = 1.0f;
		// An interstitial is shown only when leaving one of the four info scenes and only when
		// isFullscreenAdActive is 1.
		if(Application.loadedLevelName == "IPLHistory" ||
		   Application.loadedLevelName == "IPLSchedule" ||
		   Application.loadedLevelName == "IPLTeams" ||
		   Application.loadedLevelName == "IPLPoints")
		{
			if (ThirdParties.i.isFullscreenAdActive == 1) {
						
				ThirdParties.i.ShowInterstitial ();
			}
		}
		Application.LoadLevel ("IntroScene");
	}

	public void ShowLeaderboard ()
	{
		if (ThirdParties.i.IsInternetAvailable () ) {
					
			ThirdParties.i.LoadLeaderBoard ();
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void ShowGlobalLeaderboard () {
				
		if (ThirdParties.i.IsInternetAvailable () ) {
					
			LeaderboardData._obj.SetWicketWiseLeaderboard (GameManager._obj.WICKETS_SELECTED);
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void ShowCareer () {
				
		if (ThirdParties.i.IsInternetAvailable () ) {
					
			LeaderboardData._obj.s_GetStatistics ();
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void ShowGameOver_LB () {
				
		if (ThirdParties.i.IsInternetAvailable () ) {
			
			LeaderboardData._obj.ShowLeaderboard ();
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void ShowAchievements () {
				
		if (ThirdParties.i.IsInternetAvailable () ) {
					
			ThirdParties.i.LoadAchievements ();
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}
	
	public void SettingsBtnClicked()
	{
		SoundManagaer._obj.PlaySwooshSound ();
		SettingScreen.SetActive (true);
		TweenX._obj.MoveObject (SettingScreen.transform.GetChild (0).transform.gameObject, 0.5f, 0.25f);
		TweenX._obj.MoveObject (SettingScreen.transform.GetChild (1).transform.gameObject, 0.5f, 0.25f);
		b_isSettingsOn = true;
	}
	
	public void HideSettingScreen ()
	{
		SoundManagaer._obj.PlaySwooshSound ();
		// The coroutine waits 0.25 - 0.1 = 0.15 s before deactivating the screen, while the two
		// panels tween out in opposite directions over 0.2 s.
		StartCoroutine ("TimeOutHideSetting");
		TweenX._obj.MoveObject (SettingScreen.transform.GetChild (0).transform.gameObject,2.0f,0.2f);
		TweenX._obj.MoveObject (SettingScreen.transform.GetChild (1).transform.gameObject,-2.0f,0.2f);
		b_isSettingsOn = false;
	}

	IEnumerator TimeOutHideSetting ()
	{
		yield return new WaitForSeconds (0.25f - 0.1f);
		SettingScreen.SetActive (false);
	}
	
	public void RateMyApp()
	{
		if (ThirdParties.i.IsInternetAvailable () ) {
			ThirdParties.i.FlurryEvents ("Rate This App");
			ThirdParties.i.GA_LogScreen ("Rate This App");
			Application.OpenURL ("market://details?id=com.peltelix.t20cricket");

		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void ShowMoreGames() 
	{
		if (ThirdParties.i.IsInternetAvailable () ) {
					
			Application.OpenURL ("market://search?q=peltelix");
			ThirdParties.i.FlurryEvents ("More Games");
			ThirdParties.i.GA_LogScreen ("More Games");
		
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}
	
	public void MoreGamesButtonClick(GameObject obj)
	{
		// The button's name must be a whole number counted from 1, so "3" opens entry 2 of
		// moreGamesList. A non-numeric name makes int.Parse throw.
		int _index = int.Parse (obj.name);
		string _link = ThirdParties.i.moreGamesList[_index - 1].game_link;
		ThirdParties.i.FlurryEvents ("More Games");
		ThirdParties.i.GA_LogScreen ("More Games");
        Application.OpenURL(_link);
	}
	
	public void HideScrollView()
	{
		if (moreGames) {
			b_isMoreGamesOn = false;
			moreGames.GetComponent<TweenY> ().ReverseTweenY ();
		}
	}
	
	IEnumerator saveScreenshotToSDCard (Action<string> completionHandler)
	{		
		// Waits for the end of the frame so the rendered frame can be read with ReadPixels.
		yield return new WaitForEndOfFrame();
		
		Texture2D tex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0,0, Screen.width, Screen.height), 0, 0, false);
		byte[] bytes = tex.EncodeToPNG();
		Destroy( tex );
		// Writes to the same file name every time, so each share overwrites the previous
		// screenshot.
		img_path = Path.Combine (Application.persistentDataPath, "myImage.png");
		File.WriteAllBytes(img_path, bytes );
		
		completionHandler( img_path );	
	}
	
	public void AllShare ()
	{
		if (ThirdParties.i.IsInternetAvailable () ) {
			ThirdParties.i.FlurryEvents ("Social Share");
			ThirdParties.i.GA_LogScreen ("Social Share");
			// The settings screen is hidden first. StartSharing waits 0.4 s, longer than the 0.2 s
			// hide tween, so the panels have moved out before the capture.
			HideSettingScreen ();
			StartCoroutine (StartSharing ());
		} else {
					
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	IEnumerator StartSharing ()
	{
		yield return new WaitForSeconds (0.4f);
		StartCoroutine( saveScreenshotToSDCard( (path) => {
			// The share call runs only after the PNG is written, because it is the completion
			// handler that receives the saved path.
			EtceteraAndroid.shareWithNativeShareIntent
				("I love Crazy for T20 Cricket, install and play:\nhttps://download.example/t20cricket", 
				 "Crazy for T20 Cricket",
				 "Sharing a screenshot and text...",
			     path
				 );
		}));
	}

	public void ExitPopClicked ()
	{
		string _btnName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        
		// Decides by the clicked button's name: only "yesBtn" quits, and any other button hides
		// the popup.
		if(_btnName == "yesBtn")
		{
			Application.Quit();
		}else 
		{
			GameManager._obj.HideExitPopUp();	
		}
	}

	public void PromotionYesClicked ()
	{
		if(ThirdParties.i.IsInternetAvailable ())
		{
			ThirdParties.i.FlurryEvents ("Promotion Yes Clicked");
			ThirdParties.i.GA_LogScreen ("Promotion Yes Clicked");

			Application.OpenURL (ThirdParties.i.gamePromotionLink);
			// The promotion is hidden only after the link opens while online; offline it stays
			// visible behind the toast.
			IntroScenePlay._obj.HideGamePromotion ();
		}else
		{
			ThirdParties.i.ShowToastMessage ("Check Your Internet Connection!");
		}
	}

	public void PromotionNoClicked ()
	{
		IntroScenePlay._obj.HideGamePromotion ();
	}
}
