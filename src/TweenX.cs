using UnityEngine;
using DG.Tweening;

public class TweenX : MonoBehaviour {

	public static TweenX _obj;

	void Awake ()
	{
		_obj = this;
	}

	/// <summary>
	/// Slides obj to x, a fraction of the screen width (0.5 the centre, -2 and 2 off screen).
	/// </summary>
	public void MoveObject (GameObject obj, float x, float seconds)
	{
		RectTransform _rect = obj.GetComponent<RectTransform> ();
		_rect.DOAnchorPos (new Vector2 ((x - 0.5f) * Screen.width, _rect.anchoredPosition.y), seconds);
	}
}
