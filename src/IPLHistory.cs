/*
 * Fills a scrollable list of past season results, with one cloned strip per entry. On Start it
 * reuses the list cached in ThirdParties.i.iplHistoryData when that list has entries. Otherwise a
 * coroutine downloads JSON, or reads a bundled Resources asset if the request reports an error. It
 * parses the "winners" array into that shared list and then builds the strips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SimpleJSON;

public class IPLHistory : MonoBehaviour {

	public GameObject _historyStrip;
	public GameObject _parent;
	public RectTransform _scorllRect;
	/// <summary>
	/// Scratch holders, overwritten for each parsed entry before being copied into a new record.
	/// </summary>
	string season;
	string winner;
	string runerup;
	string date;
	string result;

	void Start () {
		if (ThirdParties.i.iplHistoryData.Count == 0) {
			StartCoroutine (LoadIPLHistory ());
		} else {
			SetHistoryData ();
		}
	}

	IEnumerator LoadIPLHistory()
	{
		string url = "http://content.example/mobile/android/ipl/jsons/iplhistory.json";
		
		WWW _www = new WWW(url);
		
		yield return _www;
		
		if (_www.error != null)  {

			TextAsset mydata = Resources.Load("iplhistory") as TextAsset;		
			var jd = JSON.Parse(mydata.text);
			ThirdParties.i.iplHistoryData= new List<ThirdParties.IPLHistoryData>();
			if(jd["winners"].Count>0 )
			{
				for (int i =0; i< jd["winners"].Count; i++)
				{
					season = jd["winners"][i]["season"];
					winner = jd["winners"][i]["winner"];
					runerup = jd["winners"][i]["runnerup"];
					// The date column is filled from the "season" key, so it shows the same value
					// as season.
					date = jd["winners"][i]["season"];
					result = jd["winners"][i]["result"];
					
					ThirdParties.i.iplHistoryData.Add(new ThirdParties.IPLHistoryData{
						
						season=season,
						winner=winner, 
						runerup=runerup, 
						date=date, 
						result=result
						
					});
				}
				// Strips are built only when the array has entries; an empty array leaves the
				// shared list empty and the view blank.
				SetHistoryData ();
			}

		}
		else
		{
			ThirdParties.i.iplHistoryData= new List<ThirdParties.IPLHistoryData>();
			var jd = JSON.Parse(_www.text);

			if(jd["winners"].Count>0 )
			{
				for (int i =0; i< jd["winners"].Count; i++)
				{
					season = jd["winners"][i]["season"];
					winner = jd["winners"][i]["winner"];
					runerup = jd["winners"][i]["runnerup"];
					date = jd["winners"][i]["season"];
					result = jd["winners"][i]["result"];
					
					ThirdParties.i.iplHistoryData.Add(new ThirdParties.IPLHistoryData{
						
						season=season,
						winner=winner, 
						runerup=runerup, 
						date=date, 
						result=result
						
					});
				}
				SetHistoryData ();
			}
		}
		
	}
	
	void SetHistoryData()
	{
		// Content height grows 63 units for each entry past the fourth; for example, 10 entries
		// give 6 × 63 = 378.
		if (ThirdParties.i.iplHistoryData.Count > 4) {
			int rem = ThirdParties.i.iplHistoryData.Count - 4;
			_scorllRect.sizeDelta = new Vector2 (0, 63 * rem);
		}
		for (int i = 0; i < ThirdParties.i.iplHistoryData.Count; i++) {
			GameObject _history = Instantiate (_historyStrip, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			_history.transform.SetParent (_parent.transform);
			_history.name = i.ToString ();
			// Parenting keeps world scale by default, so local scale is reset to 1 afterwards.
			_history.transform.localScale = new Vector3 (1f, 1f, 1f);
			// The strip prefab needs at least four children with Text components, in the order
			// winner, runner-up, date, result.
			_history.transform.GetChild (0).GetComponent<Text> ().text = ThirdParties.i.iplHistoryData [i].winner;
			_history.transform.GetChild (1).GetComponent<Text> ().text = ThirdParties.i.iplHistoryData [i].runerup;
			_history.transform.GetChild (2).GetComponent<Text> ().text = ThirdParties.i.iplHistoryData [i].date;
			_history.transform.GetChild (3).GetComponent<Text> ().text = ThirdParties.i.iplHistoryData [i].result;
			
		}
	}
}
