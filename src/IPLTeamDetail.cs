/*
 * Opens the team detail panel with the sprite at the given index and sets
 * ThirdParties.i.b_isTeamViewOn; Awake publishes the instance as _obj.
 */
using UnityEngine;
using UnityEngine.UI;

public class IPLTeamDetail : MonoBehaviour {

	public static IPLTeamDetail _obj;
	// The panel named "TeamDetail", which ButtonHandler.HideTeamDetails closes.
	public GameObject _teamDetail;
	public Sprite[] _teamDetailSprites;

	void Awake ()
	{
		_obj = this;
	}

	public void SetTeamDetails (int index)
	{
		_teamDetail.SetActive (true);
		_teamDetail.GetComponent<Image> ().sprite = _teamDetailSprites [index];
		ThirdParties.i.b_isTeamViewOn = true;
	}
}
