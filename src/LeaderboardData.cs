/*
 * Registers the device with a score server, posts the finished game's score and career counters,
 * downloads ranked lists for the 1, 3 and 5 wicket modes plus career statistics, and draws them
 * into a Unity UI panel. Start decides between registering and submitting. The button handlers
 * SetTypeWiseLeaderBoard and SetWicketWiseLeaderboard pick a view and either reuse cached lists or
 * start the GetLeaderBoard or GetStatistics coroutine. Those coroutines parse the SimpleJSON reply
 * into the shared lists, rank structs and GameManager stats, then call SetLeaderboardData or
 * SetPersonalStats to fill the rows. Registration has to succeed first, because later requests
 * read the dId and key that RegisterUser saves in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using DG.Tweening;

public class LeaderboardData : MonoBehaviour {
	/// <summary>
	/// Set in Awake rather than Start, so other scripts that run their Start can already reach this
	/// instance; GetLeaderBoard also checks it before rendering.
	/// </summary>
	public static LeaderboardData _obj;
	
	/// <summary>
	/// Pool of row objects created from m_strip; row i shows list entry i. SetGridSize only ever
	/// adds to it, so it holds as many rows as the largest list shown so far.
	/// </summary>
	private List<GameObject> LeaderboardStripArray;
	public GameObject m_strip;
	/// <summary>
	/// Container the row instances are parented to, so they stack inside the scroll view.
	/// </summary>
	public GameObject _parentLeaderboardData;
	/// <summary>
	/// Row for the local player; its children 0 to 3 receive rank, the word "You", score and balls.
	/// </summary>
	public GameObject youRank;
	/// <summary>
	/// Children 5, 6 and 7 are the 1, 3 and 5 wicket buttons, and 8, 9 and 10 are the daily,
	/// all-time and career buttons. Each has a Text at child 0. All index-based lookups below
	/// depend on this order.
	/// </summary>
	public Transform buttonsParent;
	public Transform teamLeaderboard;
	/// <summary>
	/// Server endpoints set in the inspector; each receives a POST with an ASCII JSON body.
	/// </summary>
	public string link_register_user;
	public string link_update_score;
	public string link_get_leaderboard;
	public string link_update_personal_stats;
	public string get_personal_stats;
	private string m_uID;
	[HideInInspector]
	public string m_userName;

	/// <summary>
	/// Holds the player's own rank line exactly as the server sent it, as strings;
	/// SetLeaderboardData parses the score only when it compares it with the stored best.
	/// </summary>
	public struct RankData {
		public string m_myRank;
		public string m_myName;
		public string m_myScore;
		public string m_myBalls;
	}

	/// <summary>
	/// Receives the length of the all-time list from the latest fetch.
	/// </summary>
	public int TOTAL_PLAYERS;
	/// <summary>
	/// One rank line per wicket mode for the daily list and one for the all-time list;
	/// GetLeaderBoard fills them from position[0] and positionDaily[0].
	/// </summary>
	public RankData rankDaily_1_wicket;
	public RankData rankDaily_3_wicket;
	public RankData rankDaily_5_wicket;
	public RankData rank_1_wicket;
	public RankData rank_3_wicket;
	public RankData rank_5_wicket;

	/// <summary>
	/// One row of a downloaded list, kept as the server's strings.
	/// </summary>
	public struct SetLeaderboradData {
		public string s_name;
		public string s_score;
		public string s_balls;
	}
	
	/// <summary>
	/// Cached lists, all-time and daily, one pair per wicket mode. SetWicketWiseLeaderboard checks
	/// only the all-time list's Count when deciding whether to fetch again.
	/// </summary>
	public List<SetLeaderboradData> m_LeaderboardData_1; 
	public List<SetLeaderboradData> m_LeaderboardData_3;
	public List<SetLeaderboradData> m_LeaderboardData_5;
	public List<SetLeaderboradData> m_LeaderboardData_Daily_1; 
	public List<SetLeaderboradData> m_LeaderboardData_Daily_3;
	public List<SetLeaderboradData> m_LeaderboardData_Daily_5;

	/// <summary>
	/// Start uses these to detect a calendar-day change since the stored LAST_DATE.
	/// </summary>
	DateTime curDateTime;
	DateTime lastDateTime;
	bool b_dateChanged;
	
	public GameObject m_leaderboard;
	/// <summary>
	/// Names longer than this are cut to this many characters and followed by "..." in the list
	/// rows.
	/// </summary>
	public int maxNameLength = 12;
	private string filterStr = "PGS";

	/* SPRITES */
	public Sprite _btnSprite;
	/// <summary>
	/// Each button has an "original" sprite that SwapImage restores and a "selected" sprite used to
	/// highlight the active choice.
	/// </summary>
	public Sprite _btnOriginalSprite;
	public Sprite _dailySelectedSprite;
	public Sprite _alltimeSelectedSprite;
	public Sprite _careerSelectedSprite;
	public Sprite _1WicketSelectSprite;
	public Sprite _3WicketSelectSprite;
	public Sprite _5WicketSelectSprite;
	public Sprite _dailyOriginalSprite;
	public Sprite _alltimeOriginalSprite;
	public Sprite _careerOriginalSprite;
	public Sprite _1WicketOriginalSprite;
	public Sprite _3WicketOriginalSprite;
	public Sprite _5WicketOriginalSprite;

	/* CAREER STATS */
	public GameObject _scrollView;
	/// <summary>
	/// Sections of the panel toggled by S_HideLeaderboardData, S_ShowLeaderboardData and
	/// S_ActiveAll; _StatsRecord is the career view and the rest make up the ranked-list view.
	/// </summary>
	public GameObject _heading;
	public GameObject _yourScore;
	public GameObject _1Wicket;
	public GameObject _3Wicket;
	public GameObject _5Wicket;
	public GameObject _StatsRecord;

	/// <summary>
	/// Wicket mode currently shown (1, 3 or 5); set from GameManager in Awake and by
	/// SetWicketWiseLeaderboard.
	/// </summary>
	int selectedWicket;
	/// <summary>
	/// View type: 0 selects the daily lists and button, 1 the all-time lists and button, and 2 the
	/// career statistics.
	/// </summary>
	public int lb_type;
	/// <summary>
	/// Set to true only in GameOverScene after a successful leaderboard fetch.
	/// </summary>
	public bool isLeaderboardFetched;

	/// <summary>
	/// Highlights the wicket button that matches the game's mode, then creates the six empty lists.
	/// They must exist before any handler reads their Count.
	/// </summary>
	void Awake () {
    	/* FIX SPRITES */
	    if (GameManager._obj.WICKETS_SELECTED == 1) {
	        // GetComponentsInChildren includes the button's own Image, so the button face and any
	        // child images all receive the selected sprite.
	        SwapImage((buttonsParent.GetChild(5)).GetComponentsInChildren<Image>(), 1);
	    }
	    else if (GameManager._obj.WICKETS_SELECTED == 3) {
	        SwapImage((buttonsParent.GetChild(6)).GetComponentsInChildren<Image>(), 3);
	    }
	    else if (GameManager._obj.WICKETS_SELECTED == 5) {
	        SwapImage((buttonsParent.GetChild(7)).GetComponentsInChildren<Image>(), 5);
	    }
	    // Any value other than 1, 3 or 5 leaves every button un-highlighted but is still stored
	    // here.
	    selectedWicket = GameManager._obj.WICKETS_SELECTED;
	    // Moving child 2 to index 4 shifts only siblings 2 to 4, so the button indices 5 to 10
	    // used above and in SwapImage still point to the same buttons.
	    buttonsParent.GetChild(2).SetSiblingIndex(4);
	    m_LeaderboardData_1 = new List<SetLeaderboradData>();
		m_LeaderboardData_3 = new List<SetLeaderboradData>();
		m_LeaderboardData_5 = new List<SetLeaderboradData>();
		m_LeaderboardData_Daily_1 = new List<SetLeaderboradData>();
		m_LeaderboardData_Daily_3 = new List<SetLeaderboradData>();
		m_LeaderboardData_Daily_5 = new List<SetLeaderboradData>();

		// Copies the game score into the field that the submit coroutines send and hash.
		GameManager._obj.GAME_SCORE_NEW = GameManager._obj.GAME_SCORE;
		_obj = this;
		LeaderboardStripArray = new List<GameObject>();
	}

	/// <summary>
	/// Resets all six buttons to their original sprites and white labels. It then highlights the
	/// button for lb_type and the given wicket button. btnImage should come from that same wicket
	/// button, because the last loop gives every image in it the wicket's selected sprite.
	/// </summary>
	void SwapImage(Image[] btnImage, int wickets) {
		Image wicket1Btn = (buttonsParent.GetChild(5)).GetComponent<Image>();
		Image wicket3Btn = (buttonsParent.GetChild(6)).GetComponent<Image>();
		Image wicket5Btn = (buttonsParent.GetChild(7)).GetComponent<Image>();
		Image dailyBtn = (buttonsParent.GetChild(8)).GetComponent<Image>();
		Image alltimeBtn = (buttonsParent.GetChild(9)).GetComponent<Image>();
		Image careerBtn = (buttonsParent.GetChild(10)).GetComponent<Image>();

		wicket1Btn.sprite = _1WicketOriginalSprite;
		wicket3Btn.sprite = _3WicketOriginalSprite;
		wicket5Btn.sprite = _5WicketOriginalSprite;

		dailyBtn.sprite = _dailyOriginalSprite;
		alltimeBtn.sprite = _alltimeOriginalSprite;
		careerBtn.sprite = _careerOriginalSprite;

		// Interim sprite; it stays only when wickets is not 1, 3 or 5, otherwise one of the loops
		// below overwrites it.
		foreach (Image btnImg in btnImage) {
			btnImg.sprite = _btnSprite;
		}
		(buttonsParent.GetChild(5).transform.GetChild(0).GetComponent<Text>()).color = Color.white;
		(buttonsParent.GetChild(6).transform.GetChild(0).GetComponent<Text>()).color = Color.white;
		(buttonsParent.GetChild(7).transform.GetChild(0).GetComponent<Text>()).color = Color.white;
		(buttonsParent.GetChild(8).transform.GetChild(0).GetComponent<Text>()).color = Color.white;
		(buttonsParent.GetChild(9).transform.GetChild(0).GetComponent<Text>()).color = Color.white;
		(buttonsParent.GetChild(10).transform.GetChild(0).GetComponent<Text>()).color = Color.white;

		// Type 2 highlights nothing here; the career button is marked by SwapImagesForCareer once
		// the stats arrive.
		if (lb_type == 0) {
			dailyBtn.sprite = _dailySelectedSprite;
			(buttonsParent.GetChild(8).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
		}
		else if (lb_type == 1) {
			alltimeBtn.sprite = _alltimeSelectedSprite;
			(buttonsParent.GetChild(9).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
		}
		else if (lb_type == 2) {
		}

		if (wickets == 1) {
			(buttonsParent.GetChild(5).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
			foreach (Image btnImg in btnImage) {
				btnImg.sprite = _1WicketSelectSprite;
			}
		}
		else if (wickets == 3) {
			(buttonsParent.GetChild(6).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
			foreach (Image btnImg in btnImage) {
				btnImg.sprite = _3WicketSelectSprite;
			}
		}
		else if (wickets == 5) {
			(buttonsParent.GetChild(7).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
			foreach (Image btnImg in btnImage) {
				btnImg.sprite = _5WicketSelectSprite;
			}
		}
	}

	/// <summary>
	/// Marks the career button as selected. Only the career label's color changes here; the daily
	/// and all-time labels keep the color SwapImage last gave them.
	/// </summary>
	void SwapImagesForCareer() {
		Image dailyBtn = (buttonsParent.GetChild(8)).GetComponent<Image>();
		Image alltimeBtn = (buttonsParent.GetChild(9)).GetComponent<Image>();
		Image careerBtn = (buttonsParent.GetChild(10)).GetComponent<Image>();

		dailyBtn.sprite = _dailyOriginalSprite;
		alltimeBtn.sprite = _alltimeOriginalSprite;
		careerBtn.sprite = _careerOriginalSprite;

		careerBtn.sprite = _careerSelectedSprite;
		(buttonsParent.GetChild(10).transform.GetChild(0).GetComponent<Text>()).color = Color.black;
	}

	/// <summary>
	/// Runs once per scene load. In GameOverScene with a connection, a registered device submits
	/// this game's score and stats, and an unregistered one registers. Without a connection the
	/// panel is hidden there.
	/// </summary>
	void Start () {
		if (ThirdParties.i.IsInternetAvailable() && Application.loadedLevelName == "GameOverScene") {
			if (PlayerPrefs.GetInt("P_REGISTEREDUSER") == 1) {
				m_SubmitScore();
				SubmitCurrentStats();
			}
			else {
				m_RegisterGamer();
			}
		}
		else {
			GameObject m_lb = GameObject.Find("Leaderboard");
			// GameObject.Find returns only active objects, so an already inactive panel is
			// skipped.
			if (m_lb && Application.loadedLevelName == "GameOverScene") {
				m_lb.SetActive(false);
			}
		}

		curDateTime = DateTime.Now; 
		// LAST_DATE holds DateTime.ToString() in the current culture and is read back with
		// DateTime.Parse in that same culture. On first run it is seeded with now, which cannot
		// count as a change of day.
		string lastCacheDate_Daily = PlayerPrefs.GetString("LAST_DATE");
		if (lastCacheDate_Daily == string.Empty) {
			lastCacheDate_Daily = curDateTime.ToString();
			PlayerPrefs.SetString("LAST_DATE",curDateTime.ToString());
		}
		lastDateTime = DateTime.Parse(lastCacheDate_Daily);
		// Compares calendar days only. For example, a stored value from 23:59 yesterday and a
		// current time of 00:01 today give a change of day.
		if (lastDateTime.Date < curDateTime.Date) {
			b_dateChanged = true;
		}

		// GetInt returns 0 until a daily submission has succeeded once. The reset runs when that
		// is still 0 or the day has changed, and only for a registered device.
		if (PlayerPrefs.GetInt("DAILY_SUBMIT") == 0 || b_dateChanged) {
			if (PlayerPrefs.GetInt("P_REGISTEREDUSER") == 1) {
				lastCacheDate_Daily = curDateTime.ToString();
				PlayerPrefs.SetString("LAST_DATE",curDateTime.ToString());
				// Submits a score of 0 with 0 balls for each of the three modes. These coroutines
				// run alongside any submission started above; they are not ordered relative to it.
				StartCoroutine(SubmitScoreDaily("1", 0, "0"));
				StartCoroutine(SubmitScoreDaily("3", 0, "0"));
				StartCoroutine(SubmitScoreDaily("5", 0, "0"));
			}
		}
	}

	/// <summary>
	/// Picks the list for the current mode and type: lb_type 1 uses all-time and any other value
	/// uses daily. It makes sure at least that many rows exist and grows this object's
	/// RectTransform to fit. A mode outside 1, 3 or 5 leaves count at 0.
	/// </summary>
	void SetGridSize () {
		int count=0;
		if (selectedWicket == 1) {
			count = lb_type == 1 ? m_LeaderboardData_1.Count : m_LeaderboardData_Daily_1.Count;
		}
		else if (selectedWicket == 3) {
			count = lb_type == 1 ? m_LeaderboardData_3.Count : m_LeaderboardData_Daily_3.Count;			
		}
		else if (selectedWicket == 5) {
			count = lb_type == 1 ? m_LeaderboardData_5.Count : m_LeaderboardData_Daily_5.Count;
		}
		for(int i=0;i<count;i++){
			// Adds one row per pass while the pool is short, so a pool of 4 and a count of 9 ends
			// with 9 rows. The pool never shrinks.
			if(LeaderboardStripArray.Count<count){
				GameObject strip=Instantiate(m_strip, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				strip.transform.SetParent(_parentLeaderboardData.transform);
				// Parenting under a scaled canvas can change localScale, so it is put back to 1.
				strip.transform.localScale = new Vector3(1,1,1);
				LeaderboardStripArray.Add(strip);
			}
		}

		RectTransform rectTransform = transform.GetComponent<RectTransform>();
		// The first 10 rows fit without growing. Each extra row adds 33 units of height, so 25
		// rows give 15 × 33 = 495. With 10 or fewer rows the previous size is left unchanged.
		if(count > 10){
			int stripCount = count - 10;
			rectTransform.sizeDelta = new Vector2(0, 33 * stripCount);
		}
	}

	/// <summary>
	/// Handler for the daily, all-time and career buttons; it re-renders the current wicket mode
	/// under the new type.
	/// </summary>
	public void SetTypeWiseLeaderBoard(int type) {
		lb_type = type;
		SetWicketWiseLeaderboard(selectedWicket);
	}
	
	/// <summary>
	/// Handler for the wicket buttons. It switches to the list layout, highlights the button, and
	/// then either draws from cache or fetches. A non-empty all-time list counts as a cache hit for
	/// the daily view as well, since GetLeaderBoard always fills both. Career (type 2) fetches
	/// statistics every time.
	/// </summary>
	public void SetWicketWiseLeaderboard(int wickets) {
		S_ShowLeaderboardData();
		ShowLeaderboard();
		selectedWicket = wickets;

		if (wickets == 1) {
			SwapImage((buttonsParent.GetChild(5)).GetComponentsInChildren<Image>(), 1);
			if (m_LeaderboardData_1.Count > 0 || lb_type == 2) {
				if (lb_type == 0) {
					SetLeaderboardData(m_LeaderboardData_Daily_1, 1);
				}
				else if (lb_type == 1){
					SetLeaderboardData(m_LeaderboardData_1, 1);
				}
				else if (lb_type == 2){
					s_GetStatistics();
				}
			}
			else {
				// Fetches both lists for this mode; GetLeaderBoard then draws the one matching
				// lb_type.
				m_GetLeaderBoard(wickets);
			}
		}
		else if (wickets == 3) {
			SwapImage((buttonsParent.GetChild(6)).GetComponentsInChildren<Image>(), 3);
			if (m_LeaderboardData_3.Count > 0 || lb_type == 2) {
				if (lb_type == 0) {
					SetLeaderboardData(m_LeaderboardData_Daily_3, 3);
				}
				else if (lb_type == 1) {
					SetLeaderboardData(m_LeaderboardData_3, 3);
				}
				else if (lb_type == 2){
					s_GetStatistics();
				}
			}
			else {
				m_GetLeaderBoard(wickets);
			}
		}
		else if (wickets == 5) {
			SwapImage((buttonsParent.GetChild(7)).GetComponentsInChildren<Image>(), 5);
			if (m_LeaderboardData_5.Count > 0 || lb_type == 2) {
				if (lb_type == 0) {
					SetLeaderboardData(m_LeaderboardData_Daily_5, 5);
				}
				else if (lb_type == 1) {
					SetLeaderboardData(m_LeaderboardData_5, 5);
				}
				else if (lb_type == 2){
					s_GetStatistics();
				}
			}
			else {
				m_GetLeaderBoard(wickets);
			}
		}
	}
	
	/// <summary>
	/// Writes each entry into the matching pooled row, ranked from 1, then fills the "You" row from
	/// the rank struct for this mode and type. It also raises the stored best score when the
	/// server's figure is higher. SetGridSize runs first so that LeaderboardStripArray has at least
	/// as many rows as the list.
	/// </summary>
	public void SetLeaderboardData(List<SetLeaderboradData> m_LeaderboardData, int level)
	{
		SetGridSize ();
		for (int i = 0; i < m_LeaderboardData.Count; i++) {
			LeaderboardStripArray[i].transform.GetChild(1).gameObject.GetComponent<Text>().text = (i + 1).ToString();
			
			string m_Name = m_LeaderboardData[i].s_name;
			// ToTitleCase capitalises the first letter of every word and lowercases the rest,
			// though words written entirely in capitals are left as they are.
			m_Name = FirstCharToUpper (m_Name);
			// With maxNameLength 12, a 16-character name keeps its first 12 characters and gains
			// "...", giving 15 characters.
			if(m_Name.Length>maxNameLength){
				m_Name = m_Name.Remove(maxNameLength, m_Name.Length-maxNameLength);
				m_Name += "...";
			}
			
			LeaderboardStripArray[i].transform.GetChild(2).gameObject.GetComponent<Text>().text = m_Name;
			LeaderboardStripArray[i].transform.GetChild(3).gameObject.GetComponent<Text>().text = m_LeaderboardData[i].s_score;
			LeaderboardStripArray[i].transform.GetChild(4).gameObject.GetComponent<Text>().text = m_LeaderboardData[i].s_balls;
		}

		// Level selects the wicket mode. lb_type 1 reads the all-time rank and any other type
		// reads the daily one, matching the list SetGridSize sized.
		string m_myRank = string.Empty; string m_myScore = string.Empty; string m_myBalls = string.Empty;
		if(level==1) {
			if (lb_type == 1) {
				m_myRank = rank_1_wicket.m_myRank;
				m_myScore = rank_1_wicket.m_myScore;
				m_myBalls = rank_1_wicket.m_myBalls;
			}
			else {
				m_myRank = rankDaily_1_wicket.m_myRank;
				m_myScore = rankDaily_1_wicket.m_myScore;
				m_myBalls = rankDaily_1_wicket.m_myBalls;
			}
			// BEST_SCORE_n is a float pref that only ever increases here; GetFloat returns 0 when
			// it has never been set.
			float float_last_score = PlayerPrefs.GetFloat("BEST_SCORE_1");
			if (float.Parse(m_myScore) > float_last_score) {
				PlayerPrefs.SetFloat("BEST_SCORE_1", float.Parse(m_myScore));
			}
		}
		else if(level == 3) {
			if (lb_type == 1) {
				m_myRank = rank_3_wicket.m_myRank;
				m_myScore = rank_3_wicket.m_myScore;
				m_myBalls = rank_3_wicket.m_myBalls;
			}
			else {
				m_myRank = rankDaily_3_wicket.m_myRank;
				m_myScore = rankDaily_3_wicket.m_myScore;
				m_myBalls = rankDaily_3_wicket.m_myBalls;
			}
			float float_last_score = PlayerPrefs.GetFloat("BEST_SCORE_3");
			if (float.Parse(m_myScore) > float_last_score) {
				PlayerPrefs.SetFloat("BEST_SCORE_3", float.Parse(m_myScore));
			}
		}
		else if(level == 5) {
			if (lb_type == 1) {
				m_myRank = rank_5_wicket.m_myRank;
				m_myScore = rank_5_wicket.m_myScore;
				m_myBalls = rank_5_wicket.m_myBalls;
			}
			else {
				m_myRank = rankDaily_5_wicket.m_myRank;
				m_myScore = rankDaily_5_wicket.m_myScore;
				m_myBalls = rankDaily_5_wicket.m_myBalls;
			}
			float float_last_score = PlayerPrefs.GetFloat("BEST_SCORE_5");
			if (float.Parse(m_myScore) > float_last_score) {
				PlayerPrefs.SetFloat("BEST_SCORE_5", float.Parse(m_myScore));
			}
		}
		youRank.transform.GetChild(0).gameObject.GetComponent<Text>().text = m_myRank;
		youRank.transform.GetChild(1).gameObject.GetComponent<Text>().text = "You";
		
		youRank.transform.GetChild(2).gameObject.GetComponent<Text>().text = m_myScore;
		youRank.transform.GetChild(3).gameObject.GetComponent<Text>().text = m_myBalls;
		
		
		// In these two scenes, filling the list also brings the panel on screen at (0, -20);
		// HideLeaderboard moves it away again.
		if(Application.loadedLevelName == "IntroScene" || Application.loadedLevelName == "GameOverScene")	{
			GameManager._obj.b_isLeaderboardOn = true;
			m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
		}
    }

	/// <summary>
	/// Despite the name, this title-cases every word, not just the first character.
	/// </summary>
	string FirstCharToUpper(string input)
	{
		return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input);
	}

	public void m_RegisterGamer() {
		StartCoroutine(RegisterUser());
	}
	/// <summary>
	/// Sends the device identifier and the locally entered name. On success it stores the
	/// registered flag plus the key and dId that all later submissions and fetches send. On a
	/// network error nothing is stored, so P_REGISTEREDUSER stays 0 and the next GameOverScene
	/// Start tries again.
	/// </summary>
	IEnumerator RegisterUser()
	{
		// Hides the name-entry object if it is active; Find cannot see inactive objects.
		GameObject m_login = GameObject.Find("EnterName");
		if(m_login) {
			m_login.SetActive(false);
		}
		m_uID = SystemInfo.deviceUniqueIdentifier;
		m_userName = PlayerPrefs.GetString("m_pname");
		JSONObject jsonString = new JSONObject();
		jsonString.AddField("uid", m_uID);
		jsonString.AddField("pName", m_userName);
		// Encoding.ASCII turns any non-ASCII character, for example in the name, into '?'. Passing
		// a body makes WWW send a POST.
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
        WWW request = new WWW(link_register_user, pData);
		
		yield return request;
		if(request.error != null) {
			
		}
		else {
			SimpleJSON.JSONNode jd=SimpleJSON.JSON.Parse(request.text);
			// A reply with result false leaves the device unregistered, just like a network error.
			if(jd["result"].AsBool) {
				PlayerPrefs.SetInt("P_REGISTEREDUSER", 1);
				string m_key = jd["data"]["key"].Value;
				string m_did = jd["data"]["dId"].Value;
				string m_name = jd["data"]["name"].Value;
				PlayerPrefs.SetString("m_key", m_key);
				PlayerPrefs.SetString("m_did", m_did);
			}
		}
	}

	/// <summary>
	/// Called after a game ends. It looks up the panel, switches the view to daily for the game's
	/// wicket mode, and starts the all-time and daily score posts, which run in parallel.
	/// </summary>
	public void m_SubmitScore() {
		m_leaderboard = GameObject.Find("Leaderboard");
			selectedWicket = GameManager._obj.WICKETS_SELECTED;
			lb_type = 0;
			StartCoroutine(SubmitScore());
			StartCoroutine(SubmitScoreDaily(GameManager._obj.WICKETS_SELECTED.ToString(), GameManager._obj.GAME_SCORE_NEW, GameManager._obj.BALLS_FACED.ToString()));
	}

	/// <summary>
	/// Posts one daily score for a level. The hash is SHA-1 over the score text joined to the
	/// stored key, so the server can match it with the same key. DAILY_SUBMIT is set to 1 after any
	/// reply without a network error, whatever the reply says.
	/// </summary>
	IEnumerator SubmitScoreDaily(string level, int score, string balls)
	{
		string m_hash_key = GetHashKey(score, PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		string m_score = score.ToString();
		
		JSONObject jsonString = new JSONObject();
		jsonString.AddField("dId", m_did);
		jsonString.AddField("pName", m_name);
		jsonString.AddField("score", m_score);
		jsonString.AddField("ball", balls);
		jsonString.AddField("hash", m_hash_key);
		// The "daily" flag is all that separates this request from the one in SubmitScore.
		jsonString.AddField("daily", "1");
		jsonString.AddField("level", level);
		
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
		WWW request = new WWW(link_update_score, pData);
		
		yield return request;
		if(request.error != null) {
		}
		else {
			PlayerPrefs.SetInt("DAILY_SUBMIT", 1);
		}
	}

	/// <summary>
	/// All-time counterpart of SubmitScoreDaily, using the current game's score, balls and wicket
	/// mode. Here level goes out as a JSON number and not a string, and the reply is not read.
	/// </summary>
	IEnumerator SubmitScore() {
		string m_hash_key = GetHashKey(GameManager._obj.GAME_SCORE_NEW, PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		string m_score = GameManager._obj.GAME_SCORE_NEW.ToString();
		string m_balls = GameManager._obj.BALLS_FACED.ToString();
		
		JSONObject jsonString = new JSONObject();
		jsonString.AddField("dId", m_did);
		jsonString.AddField("pName", m_name);
		jsonString.AddField("score", m_score);
		jsonString.AddField("ball", m_balls);
		jsonString.AddField("hash", m_hash_key);
		jsonString.AddField("level", GameManager._obj.WICKETS_SELECTED);
		
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
		WWW request = new WWW(link_update_score, pData);
		
		yield return request;
		if(request.error != null) {
		}
	}

	public void m_GetLeaderBoard(int level) {
		StartCoroutine(GetLeaderBoard(level));
	}

	/// <summary>
	/// Downloads both the all-time and the daily list for one wicket mode, together with the
	/// player's rank in each. It stores them in the shared lists and rank structs and then draws
	/// the list that matches lb_type. A preloader covers the request.
	/// </summary>
	IEnumerator GetLeaderBoard(int Level) {
		GameManager._obj.ShowPreloader("Global Leaderboard", "Fetching Leaderboard Data");
		if(Level==1) {
			// Cleared before the request, so a failed request leaves an empty all-time list and
			// the next SetWicketWiseLeaderboard call fetches again.
			m_LeaderboardData_1 = new List<SetLeaderboradData> ();
		}
		else if(Level==3) {
			m_LeaderboardData_3 = new List<SetLeaderboradData> ();
		}
		else if(Level==5) {
			m_LeaderboardData_5 = new List<SetLeaderboradData> ();
		}
		
		string m_dId = PlayerPrefs.GetString("m_did");
		
		JSONObject jsonString = new JSONObject(JSONObject.Type.OBJECT);
		jsonString.AddField("dId", m_dId);
		jsonString.AddField("level", Level);
		
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
		WWW request = new WWW(link_get_leaderboard, pData);
		
		// The preloader is hidden whether or not the request failed.
		yield return request;
		GameManager._obj.HidePreloader();
		if(request.error != null) {
		}
		else {
			if(Level==1) {
				m_LeaderboardData_1 = new List<SetLeaderboradData> ();
				m_LeaderboardData_Daily_1 = new List<SetLeaderboradData> ();
			}
			else if(Level==3) {
				m_LeaderboardData_3 = new List<SetLeaderboradData> ();
				m_LeaderboardData_Daily_3 = new List<SetLeaderboradData> ();
			}
			else if(Level==5) {
				m_LeaderboardData_5 = new List<SetLeaderboradData> ();
				m_LeaderboardData_Daily_5 = new List<SetLeaderboradData> ();
			}
			SimpleJSON.JSONNode jd = SimpleJSON.JSON.Parse (request.text);
			
			// Expected reply: data.leaderboard and data.leaderboardDaily are arrays of {name,
			// highscore, balls}, while data.position[0] and data.positionDaily[0] hold the
			// player's {rank, name, highscore, balls}. A result of false leaves the lists empty
			// and nothing is drawn.
			if (jd ["result"].AsBool) {
				int m_length = jd ["data"] ["leaderboard"].Count;
				TOTAL_PLAYERS = m_length;
				for(int i=0;i<m_length;i++) {
					string s_name = jd ["data"] ["leaderboard"] [i] ["name"].Value;
					string s_score = jd ["data"] ["leaderboard"] [i] ["highscore"].Value;
					string s_balls = jd ["data"] ["leaderboard"] [i] ["balls"].Value;
					if(Level==1) {
						m_LeaderboardData_1.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls
						});
					}
					else if(Level==3) {
						m_LeaderboardData_3.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls
						});
					}
					else if(Level==5) {
						m_LeaderboardData_5.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls
						});
					}
				}

				int m_lengthDaily = jd ["data"] ["leaderboardDaily"].Count;
				TOTAL_PLAYERS = m_length;
				for(int i=0;i<m_lengthDaily;i++) {
					string s_name = jd ["data"] ["leaderboardDaily"] [i] ["name"].Value;
					string s_score = jd ["data"] ["leaderboardDaily"] [i] ["highscore"].Value;
					string s_balls = jd ["data"] ["leaderboardDaily"] [i] ["balls"].Value;
					if(Level==1) {
						m_LeaderboardData_Daily_1.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls
						});
					}
					else if(Level==3) {
						m_LeaderboardData_Daily_3.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls
						});
					}
					else if(Level==5) {
						m_LeaderboardData_Daily_5.Add (new SetLeaderboradData () {
							s_name=s_name,
							s_score=s_score,
							s_balls=s_balls			
						});
					}
				}
				
				if (Level == 1) {
					rank_1_wicket.m_myRank = jd ["data"] ["position"] [0] ["rank"].Value;
					rank_1_wicket.m_myName = jd ["data"] ["position"] [0] ["name"].Value;
					rank_1_wicket.m_myScore = jd ["data"] ["position"] [0] ["highscore"].Value;
					rank_1_wicket.m_myBalls = jd ["data"] ["position"] [0] ["balls"].Value;

					rankDaily_1_wicket.m_myRank = jd ["data"] ["positionDaily"] [0] ["rank"].Value;
					rankDaily_1_wicket.m_myName = jd ["data"] ["positionDaily"] [0] ["name"].Value;
					rankDaily_1_wicket.m_myScore = jd ["data"] ["positionDaily"] [0] ["highscore"].Value;
					rankDaily_1_wicket.m_myBalls = jd ["data"] ["positionDaily"] [0] ["balls"].Value;
					// Also keeps the largest all-time score per mode in the int pref wickets_n;
					// GetInt returns 0 when it has not been set.
					if (int.Parse(rank_1_wicket.m_myScore) > PlayerPrefs.GetInt("wickets_1")) {
						PlayerPrefs.SetInt("wickets_1", int.Parse(rank_1_wicket.m_myScore));
					}
				}
				else if (Level == 3) {
					rank_3_wicket.m_myRank = jd ["data"] ["position"] [0] ["rank"].Value;
					rank_3_wicket.m_myName = jd ["data"] ["position"] [0] ["name"].Value;
					rank_3_wicket.m_myScore = jd ["data"] ["position"] [0] ["highscore"].Value;
					rank_3_wicket.m_myBalls = jd ["data"] ["position"] [0] ["balls"].Value;

					rankDaily_3_wicket.m_myRank = jd ["data"] ["positionDaily"] [0] ["rank"].Value;
					rankDaily_3_wicket.m_myName = jd ["data"] ["positionDaily"] [0] ["name"].Value;
					rankDaily_3_wicket.m_myScore = jd ["data"] ["positionDaily"] [0] ["highscore"].Value;
					rankDaily_3_wicket.m_myBalls = jd ["data"] ["positionDaily"] [0] ["balls"].Value;
					if (int.Parse(rank_3_wicket.m_myScore) > PlayerPrefs.GetInt("wickets_3")) {
						PlayerPrefs.SetInt("wickets_3", int.Parse(rank_3_wicket.m_myScore));
					}
				}
				else if (Level == 5) {
					rank_5_wicket.m_myRank = jd ["data"] ["position"] [0] ["rank"].Value;
					rank_5_wicket.m_myName = jd ["data"] ["position"] [0] ["name"].Value;
					rank_5_wicket.m_myScore = jd ["data"] ["position"] [0] ["highscore"].Value;
					rank_5_wicket.m_myBalls = jd ["data"] ["position"] [0] ["balls"].Value;

					rankDaily_5_wicket.m_myRank = jd ["data"] ["positionDaily"] [0] ["rank"].Value;
					rankDaily_5_wicket.m_myName = jd ["data"] ["positionDaily"] [0] ["name"].Value;
					rankDaily_5_wicket.m_myScore = jd ["data"] ["positionDaily"] [0] ["highscore"].Value;
					rankDaily_5_wicket.m_myBalls = jd ["data"] ["positionDaily"] [0] ["balls"].Value;
					if (int.Parse(rank_5_wicket.m_myScore) > PlayerPrefs.GetInt("wickets_5")) {
						PlayerPrefs.SetInt("wickets_5", int.Parse(rank_5_wicket.m_myScore));
					}
				}
				
				// m_leaderboard is set in the inspector or by m_SubmitScore. When it is missing,
				// the data stays cached and nothing is positioned or drawn.
				if(m_leaderboard) {
					if(Application.loadedLevelName == "GameOverScene")	{
						// Both branches put teamLeaderboard at (0, -10) and set
						// isLeaderboardFetched; only the branch where isBannerActiveOutgame is 1
						// also sets b_isLeaderboardOn.
						if (ThirdParties.i.isBannerActiveOutgame == 1) {
							isLeaderboardFetched = true;
							GameManager._obj.b_isLeaderboardOn = true;
							if (teamLeaderboard) {
								teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10);
							}
						}
						else {
							if (teamLeaderboard) {
								teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10);
							}
							isLeaderboardFetched = true;
						}
					}
					else if(Application.loadedLevelName == "IntroScene")	{
						GameManager._obj.b_isLeaderboardOn = true;
						m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
					}
					
					// lb_type 1 draws the all-time list and any other value draws the daily one,
					// matching what SetLeaderboardData reads for the "You" row.
					if(_obj != null) {
						if(Level==1) {
							if (lb_type == 1) {
								SetLeaderboardData(m_LeaderboardData_1,Level);
							}
							else {
								SetLeaderboardData(m_LeaderboardData_Daily_1,Level);
							}
						}
						else if(Level==3) {
							if (lb_type == 1) {
								SetLeaderboardData(m_LeaderboardData_3,Level);
							}
							else {
								SetLeaderboardData(m_LeaderboardData_Daily_3,Level);
							}
						}
						else if(Level==5) {
							if (lb_type == 1) {
								SetLeaderboardData(m_LeaderboardData_5,Level);
							}
							else {
								SetLeaderboardData(m_LeaderboardData_Daily_5,Level);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the panel 2000 units to the right, out of view, while keeping its vertical offset. It
	/// then reactivates every section, including the stats record, so the next show starts from all
	/// sections on.
	/// </summary>
	public void HideLeaderboard()	{
		GameManager._obj.b_isLeaderboardOn = false;
		m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(2000, -20);
		if (ThirdParties.i.isBannerActiveOutgame == 1) {
		}
		S_ActiveAll();
	}

	/// <summary>
	/// Only switches to the list sections and raises the flag; the panel is moved into view by
	/// SetLeaderboardData or DisplayPersonalStats.
	/// </summary>
	public void ShowLeaderboard()
	{
		GameManager._obj.b_isLeaderboardOn = true;
		if (ThirdParties.i.isBannerActiveOutgame == 1) {
		}
		S_ShowLeaderboardData();
	}

	/// <summary>
	/// Forwards the fourteen career counters from GameManager's current stats to SubmitStats; the
	/// second one, total runs, is the value that gets hashed.
	/// </summary>
	public void SubmitCurrentStats() {
		
		StartCoroutine(SubmitStats(GameManager._obj._currentStats.s_totalmatches, 
		                             GameManager._obj._currentStats.s_totalRuns, 
		                             GameManager._obj._currentStats.s_ballFaced, 
		                             GameManager._obj._currentStats.s_totaloutcounter,
		                             GameManager._obj._currentStats.s_highestindividualruns,
		                             GameManager._obj._currentStats.s_totalhundreds, 
		                             GameManager._obj._currentStats.s_ballsforhundred, 
		                             GameManager._obj._currentStats.s_totalfifties, 
		                             GameManager._obj._currentStats.s_ballsforfifty, 
		                             GameManager._obj._currentStats.s_totalthirties, 
		                             GameManager._obj._currentStats.s_totalsixes, 
		                             GameManager._obj._currentStats.s_totalfours, 
		                             GameManager._obj._currentStats.s_catchout, 
		                             GameManager._obj._currentStats.s_bowledout));
		
	}

	/// <summary>
	/// Posts the career counters. The hash is built from the runs argument and the stored key, in
	/// the same way as the score posts. Runs and balls faced are sent as strings and the other
	/// counters as JSON numbers. The reply is not read.
	/// </summary>
	IEnumerator SubmitStats(int totalmatches, int score, int ballfaced, int totaloutcounter, int highestindividualruns, int totalhundreds, int ballsforhundred, int totalfifties, int ballsforfifty, int totalthirties, int totalsixes, int totalfours, int catchout, int bowledout)
	{
		string s_hash_key = GetHashKey(score, PlayerPrefs.GetString("m_key"));
		string s_did = PlayerPrefs.GetString("m_did");
		string s_name = PlayerPrefs.GetString("m_pname");
		string s_score = score.ToString();
		string s_ballfaced = ballfaced.ToString();
		
		JSONObject jsonString = new JSONObject();
		jsonString.AddField("dId", s_did);
		jsonString.AddField("pName", s_name);
		jsonString.AddField("totalMatch", totalmatches);
		jsonString.AddField("score", s_score);
		jsonString.AddField("ballsFaced", s_ballfaced);
		jsonString.AddField("totalOutCounter", totaloutcounter);
		jsonString.AddField("highestIndividualRuns", highestindividualruns);
		jsonString.AddField("totalHundreds", totalhundreds);
		jsonString.AddField("ballsForHundred", ballsforhundred);
		jsonString.AddField("totalFifties", totalfifties);
		jsonString.AddField("ballsForFifty", ballsforfifty);
		jsonString.AddField("totalThirties", totalthirties);
		jsonString.AddField("totalSixes", totalsixes);
		jsonString.AddField("totalFours", totalfours);
		jsonString.AddField("catchOut", catchout);
		jsonString.AddField("bowledOut", bowledout);
		
		jsonString.AddField("hash", s_hash_key);
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
		WWW request = new WWW(link_update_personal_stats, pData);
		
		yield return request;
		if(request.error != null) {
		}
	}

	public void s_GetStatistics() {
		StartCoroutine(GetStatistics());
	}
	
	/// <summary>
	/// Fetches career statistics for this device into a fresh GameManager.PersonalStats, then shows
	/// them. A reply flagged New_User_Stats fills every figure with "0" and the rank with "Debut".
	/// Any other failure leaves the fresh object empty and shows nothing.
	/// </summary>
	IEnumerator GetStatistics() {
		GameManager._obj.ShowPreloader("Career Statistics", "Fetching Career Stats Data");
		
		string m_dId = PlayerPrefs.GetString("m_did");
		
		JSONObject jsonString = new JSONObject(JSONObject.Type.OBJECT);
		jsonString.AddField("dId", m_dId);
		
		byte[] pData = Encoding.ASCII.GetBytes(jsonString.ToString());
		WWW request = new WWW(get_personal_stats, pData);
		
		yield return request;
		GameManager._obj.HidePreloader();
		if(request.error != null) {
		}
		else {
			// Replaced before parsing, so values from an earlier fetch never mix with the new
			// ones.
			GameManager._obj._personalStats = new GameManager.PersonalStats();

			SimpleJSON.JSONNode jd = SimpleJSON.JSON.Parse (request.text);
			if (jd ["result"].AsBool) {
				// Values are kept as the server's strings; only strike rate and average are parsed
				// later, in DisplayPersonalStats.
				GameManager._obj._personalStats.s_totalmatches = jd ["data"] ["statistics"][0] ["totalmatches"].Value;
				GameManager._obj._personalStats.s_totalRuns = jd ["data"] ["statistics"][0] ["totalruns"].Value;
				GameManager._obj._personalStats.s_ballFaced = jd ["data"] ["statistics"][0] ["ballsfaced"].Value;
				GameManager._obj._personalStats.s_totaloutcounter = jd ["data"] ["statistics"][0] ["totaloutcounter"].Value;
				GameManager._obj._personalStats.s_highestindividualruns = jd ["data"] ["statistics"][0] ["highestindividualruns"].Value;
				GameManager._obj._personalStats.s_strikerate = jd ["data"] ["statistics"][0] ["strikerate"].Value;
				GameManager._obj._personalStats.s_average = jd ["data"] ["statistics"][0] ["average"].Value;
				GameManager._obj._personalStats.s_totalhundreds = jd ["data"] ["statistics"][0] ["totalhundreds"].Value;
				GameManager._obj._personalStats.s_totalfifties = jd ["data"] ["statistics"][0] ["totalfifties"].Value;
				GameManager._obj._personalStats.s_totalthirties = jd ["data"] ["statistics"][0] ["totalthirties"].Value;
				GameManager._obj._personalStats.s_totalsixes = jd ["data"] ["statistics"][0] ["totalsixes"].Value;
				GameManager._obj._personalStats.s_totalfours = jd ["data"] ["statistics"][0] ["totalfours"].Value;
				GameManager._obj._personalStats.s_catchout = jd ["data"] ["statistics"][0] ["catchout"].Value;
				GameManager._obj._personalStats.s_bowledout = jd ["data"] ["statistics"][0] ["bowledout"].Value;
				GameManager._obj._personalStats.s_rank = jd ["data"] ["statistics"][0] ["rank"].Value;
				SetPersonalStats();
			}
			else if (!jd ["result"].AsBool) {
				if (jd["error"].Value == "New_User_Stats") {
					GameManager._obj._personalStats.s_totalmatches = "0";
					GameManager._obj._personalStats.s_totalRuns = "0";
					GameManager._obj._personalStats.s_ballFaced = "0";
					GameManager._obj._personalStats.s_totaloutcounter = "0";
					GameManager._obj._personalStats.s_highestindividualruns = "0";
					GameManager._obj._personalStats.s_strikerate = "0";
					GameManager._obj._personalStats.s_average = "0";
					GameManager._obj._personalStats.s_totalhundreds = "0";
					GameManager._obj._personalStats.s_totalfifties = "0";
					GameManager._obj._personalStats.s_totalthirties = "0";
					GameManager._obj._personalStats.s_totalsixes = "0";
					GameManager._obj._personalStats.s_totalfours = "0";
					GameManager._obj._personalStats.s_catchout = "0";
					GameManager._obj._personalStats.s_bowledout = "0";
					GameManager._obj._personalStats.s_rank = "Debut";
					SetPersonalStats();
				}
			}
		}
	}
	
	/// <summary>
	/// Switches the panel to the career view: it hides the list sections, marks the career button
	/// and fills the stats record. It expects GameManager._obj._personalStats to be filled already.
	/// </summary>
	public void SetPersonalStats() {
		S_HideLeaderboardData();
		SwapImagesForCareer();
		DisplayPersonalStats();
	}
	
	void DisplayPersonalStats() {
		// Shortened like the list names, but against GameManager's maxNameLength and with "..".
		string m_Name = FirstCharToUpper (PlayerPrefs.GetString("m_pname"));
		if(m_Name.Length>GameManager._obj.maxNameLength){
			m_Name = m_Name.Remove(GameManager._obj.maxNameLength, m_Name.Length-GameManager._obj.maxNameLength);
			m_Name += "..";
		}
		
		// _StatsRecord layout: child 1 holds the name and rank labels. Children 2 and 3 hold rows
		// 1 to 7, and each row's value Text sits at GetChild(0).GetChild(0).
		_StatsRecord.transform.GetChild(1).transform.GetChild(1).GetComponent<Text> ().text = "Name : " + m_Name;
		_StatsRecord.transform.GetChild(1).transform.GetChild(2).GetComponent<Text> ().text = "Global Rank : " + GameManager._obj._personalStats.s_rank;

		_StatsRecord.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalmatches;
		_StatsRecord.transform.GetChild(2).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalRuns;
		_StatsRecord.transform.GetChild(2).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_ballFaced;
		_StatsRecord.transform.GetChild(2).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totaloutcounter;
		_StatsRecord.transform.GetChild(2).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_highestindividualruns;
		// Parsed with the invariant culture, so the server's "." decimal point is accepted in any
		// locale. Math.Round on a decimal rounds halves to even, so "83.3333" shows as 83.33 and
		// "12.345" as 12.34. The output then uses the current culture's separator.
		_StatsRecord.transform.GetChild(2).GetChild(6).GetChild(0).GetChild(0).GetComponent<Text> ().text = Math.Round(decimal.Parse(GameManager._obj._personalStats.s_strikerate, System.Globalization.CultureInfo.InvariantCulture), 2).ToString();
		_StatsRecord.transform.GetChild(2).GetChild(7).GetChild(0).GetChild(0).GetComponent<Text> ().text = Math.Round(decimal.Parse(GameManager._obj._personalStats.s_average, System.Globalization.CultureInfo.InvariantCulture), 2).ToString();

		_StatsRecord.transform.GetChild(3).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalhundreds;
		_StatsRecord.transform.GetChild(3).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalfifties;
		_StatsRecord.transform.GetChild(3).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalthirties;
		_StatsRecord.transform.GetChild(3).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalsixes;
		_StatsRecord.transform.GetChild(3).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_totalfours;
		_StatsRecord.transform.GetChild(3).GetChild(6).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_catchout;
		_StatsRecord.transform.GetChild(3).GetChild(7).GetChild(0).GetChild(0).GetComponent<Text> ().text = GameManager._obj._personalStats.s_bowledout;
		
		// Brings the panel on screen at the same position SetLeaderboardData uses.
		m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
		AvatarScript._obj.DisplayAvatar();
		// Repeats the toggle done in SetPersonalStats, leaving only the stats record visible among
		// these sections.
		S_HideLeaderboardData();
		GameManager._obj.b_isLeaderboardOn = true;
	}

	/// <summary>
	/// Career layout: hides the list, heading, your-score row and wicket buttons, and shows the
	/// stats record.
	/// </summary>
	public void S_HideLeaderboardData() {
		_scrollView.SetActive(false);
		_heading.SetActive(false);
		_yourScore.SetActive(false);
		_1Wicket.SetActive(false);
		_3Wicket.SetActive(false);
		_5Wicket.SetActive(false);
		_StatsRecord.SetActive(true);
	}

	/// <summary>
	/// List layout: the exact inverse of S_HideLeaderboardData.
	/// </summary>
	public void S_ShowLeaderboardData() {
		_scrollView.SetActive(true);
		_heading.SetActive(true);
		_yourScore.SetActive(true);
		_1Wicket.SetActive(true);
		_3Wicket.SetActive(true);
		_5Wicket.SetActive(true);
		_StatsRecord.SetActive(false);
	}

	/// <summary>
	/// Turns on both layouts at once; HideLeaderboard calls it while the panel is off screen.
	/// </summary>
	public void S_ActiveAll() {
		_scrollView.SetActive(true);
		_heading.SetActive(true);
		_yourScore.SetActive(true);
		_1Wicket.SetActive(true);
		_3Wicket.SetActive(true);
		_5Wicket.SetActive(true);
		_StatsRecord.SetActive(true);
	}

	/// <summary>
	/// Returns the SHA-1 of the score's text followed by the key, as 40 lowercase hex characters
	/// with BitConverter's dashes removed. An int score such as 42 becomes the float 42 and formats
	/// as "42", so with a key "abc" the hashed input is "42abc".
	/// </summary>
	string GetHashKey(float score, string key) {
		ASCIIEncoding encoding = new ASCIIEncoding();
		SHA1Managed sha = new SHA1Managed();
		byte[] hash = sha.ComputeHash(encoding.GetBytes(score.ToString() + key));
		return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
	}
}
