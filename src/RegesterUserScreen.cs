/*
 * Handles the player's name on the intro screen: filtering it, saving it and registering it with a
 * server. Start fetches more word pairs and either re-registers a saved name or shows the entry
 * panel. ContinueGame cleans the typed name, stores it in PlayerPrefs and GameManager, then starts
 * RegisterUser. When registration succeeds, the returned key and id are saved and zero scores are
 * posted, each signed with a SHA-1 hash of score plus key. The PlayerPrefs keys m_pname, m_key,
 * m_did and P_REGISTEREDUSER carry state between these steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;
using System;
using System.Security.Cryptography;
using System.Globalization;
using SimpleJSON;

public class RegesterUserScreen : MonoBehaviour
{
	/// <summary>
	/// BadWords and addNaughtyWords are paired by index: the entry at position i of the first is
	/// replaced by the entry at position i of the second, so both lists must keep the same order
	/// and length.
	/// </summary>
	List<string> BadWords = new List<string>(){"shit","fuck","asshole", "bitches", "bitch", "cunt", "cock", "nigger", 
												"bastard", "faggot", "suck", "dick", "crap", "blows", "fag", "ass", "gay"
												,"chut", "choot", "lund", "land"};
	List<string> addNaughtyWords = new List<string>(){ "shoot","fool","animal", "dogs", "dog", "corn", "rooster", "newbie", 
												"plaster", "piglet", "rock", "deck", "rap", "shows", "pig", "donkey", "happy",
												"bhut", "bhoot", "leaf", "leaf"};
	string filterStr = "Reg User";
	string m_uID;
	public string m_userName;

	public string link_register_user;
	public string link_update_score;
	public GameObject EditButn;
	public GameObject WelcomeText;

	// Use this for initialization
	void Start ()
	{
		// Nothing runs while b_editName is set or outside the intro scene.
		if(!(GameManager._obj.b_editName))
		{
			if(Application.loadedLevelName == "IntroScene")
			{
				if(!(GameManager._obj.m_isBadWordsFetched) && ThirdParties.i.IsInternetAvailable())
					StartCoroutine(GetBadwordsList());

				// GetInt returns 0 for an unset key, so a player counts as unregistered until
				// RegisterUser succeeds; a saved name longer than two characters is simply sent
				// again.
				if(PlayerPrefs.GetInt("P_REGISTEREDUSER") == 0)
				{
					if(PlayerPrefs.GetString("m_pname").Length > 2)
					{
						GameManager._obj.m_userName = PlayerPrefs.GetString("m_pname");
						HideEnterNameBg_DJ();
						m_RegisterGamer();
					}
					else
						ShowEnterNameBg_DJ();
				}
				else
				{
					ShowUserName();
					HideEnterNameBg_DJ();
				}
			}
		}
	}

	IEnumerator GetBadwordsList()
	{
		WWW _www = new WWW("http://content.example/mobilegames/mobile_game_content/android/ipl/jsons/bn.json");

		yield return _www;

		if(_www.error != null)
		{

		}
		else if(_www != null)
		{
			var jd = JSON.Parse(_www.text);

			// The flag is set only when the array is non-empty, so an empty reply lets a later
			// Start fetch again.
			if(jd["Badwords"].Count > 0)
			{
				GameManager._obj.m_isBadWordsFetched = true;
				for(int i = 0; i < jd["Badwords"].Count; i++)
				{
					// A bad word already listed is skipped with its replacement, so both lists grow
					// together and keep their pairing by index.
					if(BadWords.IndexOf(jd["Badwords"][i]) == -1)
					{
						BadWords.Add(jd["Badwords"][i]);

						// Naughtywords is read at the same index, so it needs at least as many
						// entries as Badwords.
						addNaughtyWords.Add(jd["Naughtywords"][i]);
					}
				}
			}
		}
	}

	void ShowUserName()
	{
		if(Application.loadedLevelName == "IntroScene")
		{
			string _fullStr = PlayerPrefs.GetString("m_pname");
			string _nameStr = FirstCharToUpper(_fullStr);
			// With maxNameLength 8, "Alexander Great" (15 chars) becomes Remove(8, 7) = "Alexande"
			// plus "..".
			if(_nameStr.Length > GameManager._obj.maxNameLength)
			{
				_nameStr = _nameStr.Remove(GameManager._obj.maxNameLength, _nameStr.Length - GameManager._obj.maxNameLength);
				_nameStr += "..";
			}
			WelcomeText.GetComponent<Text>().text = "Welcome " + _nameStr;
			EditButn.SetActive(true);
			WelcomeText.SetActive(true);
		}
	}

	void ShowEnterNameBg_DJ()
	{
		// The panel is moved in or out of view rather than deactivated, so this object stays
		// active and its coroutines keep running.
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		EditButn.SetActive(false);
		WelcomeText.SetActive(false);
	}

	void HideEnterNameBg_DJ()
	{
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000, 10000);
		EditButn.SetActive(true);
		WelcomeText.SetActive(true);
	}

	public void HideEnterNameBg()
	{
		// m_isEnterNameOn tracks whether the entry panel is shown.
		GameManager._obj.m_isEnterNameOn = false;
		HideEnterNameBg_DJ();
	}

	public void EditName()
	{
		GameManager._obj.m_isEnterNameOn = true;
		ShowEnterNameBg_DJ();
	}

	string FirstCharToUpper(string input)
	{
		// ToTitleCase capitalises each word, e.g. "john smith" becomes "John Smith".
		return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input);
	}

	public void ContinueGame()
	{
		if(PlayerPrefs.GetInt("P_REGISTEREDUSER") == 0)
			ButtonHandler._obj.ShowAvatarScreen();

		EditButn.SetActive(true);
		GameManager._obj.b_editName = false;
		WelcomeText.SetActive(true);
		string inputStr = GameManager._obj.m_userName;
		// Matching is case-sensitive and finds substrings, and only the first match in list order
		// is replaced. For example "class" contains "ass" (index 15) and becomes "cldonkey".
		// Longer entries such as "bitches" come before "bitch", so the longer match wins.
		for(int i = 0; i < BadWords.Count; i++)
		{
			if(inputStr.Contains(BadWords[i]))
			{
				string badWord = BadWords[i];
				inputStr = inputStr.Replace(badWord, addNaughtyWords[i]);
				int spaceCount = 0;
				// j-- keeps the index at 0 after each Remove, so only leading spaces and tabs are
				// stripped; three or more of them turn the name into "???".
				for(int j = 0; j < inputStr.Length; j++)
				{
					if(inputStr[j] == ' ' || inputStr[j] == '\t')
					{
						spaceCount++;
						inputStr = inputStr.Remove(j--, 1);
					}
					else
						break;
				}
				if(spaceCount >= 3)
					inputStr = "???";
				break;
			}
		}

		// The same stripping runs for every name, including names with no listed word; after a
		// first pass the count here is 0.
		int nSpaceCount = 0;
		for(int j = 0; j < inputStr.Length; j++)
		{
			if(inputStr[j] == ' ' || inputStr[j] == '\t')
			{
				nSpaceCount++;
				inputStr = inputStr.Remove(j--, 1);
			}
			else
				break;
		}
		if(nSpaceCount >= 3)
			inputStr = "???";

		GameManager._obj.m_userName = inputStr;
		m_userName = GameManager._obj.m_userName;
		HideEnterNameBg_DJ();
		PlayerPrefs.SetString("m_pname", GameManager._obj.m_userName);
		ShowUserName();
		GameManager._obj.b_editName = false;

		m_RegisterGamer();

		// This rewrites the welcome text set by ShowUserName. Here the name is cut before
		// title-casing and ends with "..." instead of "..".
		string _fullStr = inputStr;
		if(_fullStr.Length > GameManager._obj.maxNameLength)
		{
			_fullStr = _fullStr.Remove(GameManager._obj.maxNameLength, _fullStr.Length - GameManager._obj.maxNameLength);
			_fullStr += "...";
		}
		WelcomeText.GetComponent<Text>().text = "Welcome " + FirstCharToUpper(_fullStr);
		AlignNameToCenter(WelcomeText.transform.parent.gameObject, _fullStr);

	}

	void AlignNameToCenter(GameObject _nameText, string _nameStr)
	{
		// x = 65 - 5 × length, so an 11-character name gives x = 10; y is fixed at -240.
		_nameText.GetComponent<RectTransform>().anchoredPosition = new Vector2(65f - (_nameStr.Length * 5f), -240);
	}

	public void m_SubmitScore()
	{
		// Six requests run at once: regular and daily zero scores for levels 1, 3 and 5.
		StartCoroutine(SubmitScore(1));
		StartCoroutine(SubmitScore(3));
		StartCoroutine(SubmitScore(5));

		StartCoroutine(SubmitScoreDaily("1",0,"0"));
		StartCoroutine(SubmitScoreDaily("3",0,"0"));
		StartCoroutine(SubmitScoreDaily("5",0,"0"));

	}
	private string GetHashKey(float score, string key)
	{
		// score.ToString() uses the current culture; score 0 gives "0" + key. The result is 40
		// lowercase hex characters.
		string actualString = score.ToString() + key;
		ASCIIEncoding encoding = new ASCIIEncoding();
		SHA1Managed sha = new SHA1Managed();
		byte[] encodedValue = encoding.GetBytes(actualString);
		byte[] hashedValue = sha.ComputeHash(encodedValue);
		return BitConverter.ToString(hashedValue).Replace("-", string.Empty).ToLowerInvariant();
	}

	IEnumerator SubmitScoreDaily(string level, int score, string balls)
	{
		string m_hash_key = GetHashKey(score , PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		string m_score = score.ToString();
		
		var jsonString = new JSONObject();
		jsonString.AddField("dId",m_did);
		jsonString.AddField("pName",m_name);
		jsonString.AddField("score",m_score);
		jsonString.AddField("ball",balls);
		jsonString.AddField("hash",m_hash_key);
		jsonString.AddField("daily","1");
		jsonString.AddField("level",level);
		
		// ASCII encoding turns non-ASCII characters in the name into '?'.
		byte[] pData = System.Text.Encoding.ASCII.GetBytes(jsonString.ToString().ToCharArray());
		WWW request = new WWW(link_update_score, pData);
		yield return request;
		
		if(request.error != null)
		{
		}
		else
		{
			// DAILY_SUBMIT is set to 1 when any daily request returns without error.
			PlayerPrefs.SetInt("DAILY_SUBMIT", 1);
		}
	}

	IEnumerator SubmitScore(int level)
	{
		// The hash is built for score 0, matching the "0" sent in the score field.
		string m_hash_key = GetHashKey(0, PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		string m_score = "0";
		string m_balls = "0";
		
		var jsonString = new JSONObject();
		jsonString.AddField("dId",m_did);
		jsonString.AddField("pName",m_name);
		jsonString.AddField("score",m_score);
		jsonString.AddField("ball",m_balls);
		jsonString.AddField("hash",m_hash_key);
		jsonString.AddField("level",level);
		
		byte[] pData = System.Text.Encoding.ASCII.GetBytes(jsonString.ToString().ToCharArray());
		WWW request = new WWW(link_update_score, pData);
		yield return request;
		
		if(request.error != null)
		{
		}
	}


	public void m_RegisterGamer()
	{
		StartCoroutine(RegisterUser());
	}

	IEnumerator RegisterUser()
	{
		m_uID = SystemInfo.deviceUniqueIdentifier;
		
		var jsonString = new JSONObject();
		jsonString.AddField("uid",m_uID);
		jsonString.AddField("pName",GameManager._obj.m_userName);
		
		byte[] pData = System.Text.Encoding.ASCII.GetBytes(jsonString.ToString().ToCharArray());
		WWW request = new WWW(link_register_user, pData);
		yield return request;
		if(request.error != null)
		{
		}
		else
		{
			var jd = JSON.Parse(request.text);
			// m_key and m_did are saved here before m_SubmitScore is called, because the score
			// requests read them back from PlayerPrefs.
			if(jd["result"].AsBool)
			{
				PlayerPrefs.SetInt("P_REGISTEREDUSER",1);
				string m_key = jd["data"]["key"].Value;
				string m_did = jd["data"]["dId"].Value;
				string m_name = jd["data"]["name"].Value;
				
				PlayerPrefs.SetString("m_key", m_key);
				PlayerPrefs.SetString("m_did", m_did);
				
				// The daily spin check runs unless DailySpin_ServerValue is already 1.
				if(PlayerPrefs.GetInt("DailySpin_ServerValue") != 1)
					DailySpin._obj.CheckDateCalculation();
				
				HideEnterNameBg_DJ();

				m_SubmitScore();
			}

		}
	}

}
