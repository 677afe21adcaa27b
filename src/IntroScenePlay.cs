using UnityEngine;

public class IntroScenePlay : MonoBehaviour {

	public static IntroScenePlay _obj;
	public GameObject _gamePromotion;

	void Awake ()
	{
		_obj = this;
	}

	void Start ()
	{
		// The promotion pop-up shows only when a promotion link is set.
		_gamePromotion.SetActive (!string.IsNullOrEmpty (ThirdParties.i.gamePromotionLink));
	}

	public void HideGamePromotion ()
	{
		_gamePromotion.SetActive (false);
	}
}
