using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// One spin a day. The prize, bonus runs ("10") or extra wickets ("+1"), waits in GameManager until
/// PlayerController.ShowDailyPrize applies it at the next match start.
/// </summary>
public class DailySpin : MonoBehaviour {

	public static DailySpin _obj;
	public GameObject _spinPanel;
	public Text _prizeText;
	public List<string> _prizes = new List<string>(){"10", "20", "30", "50", "+1", "+2"};

	void Awake ()
	{
		_obj = this;
	}

	string Today ()
	{
		return DateTime.Now.ToString ("yyyy-MM-dd");
	}

	public void ShowDailySpin ()
	{
		_spinPanel.SetActive (true);
	}

	public void HideDailySpin ()
	{
		_spinPanel.SetActive (false);
	}

	public void CheckDateCalculation ()
	{
		if (PlayerPrefs.GetString ("DAILY_SPIN_DATE") != Today ())
			ShowDailySpin ();
	}

	public void Spin ()
	{
		if (PlayerPrefs.GetString ("DAILY_SPIN_DATE") == Today ()) {
			_prizeText.text = "Spin again tomorrow";
			return;
		}
		string _prize = _prizes [UnityEngine.Random.Range (0, _prizes.Count)];
		_prizeText.text = _prize.StartsWith ("+") ? "Bonus " + _prize + " Wickets" : "Bonus " + _prize + " Runs";
		GameManager._obj._prizeType = _prize;
		GameManager._obj._dailySpinTaken = false;
		PlayerPrefs.SetString ("DAILY_SPIN_DATE", Today ());
	}
}
