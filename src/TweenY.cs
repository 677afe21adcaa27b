using UnityEngine;
using DG.Tweening;

/// <summary>
/// Slides its panel in from hiddenY to shownY when it starts; ReverseTweenY slides it back out.
/// </summary>
public class TweenY : MonoBehaviour {

	public float hiddenY = 1000f;
	public float shownY;
	public float duration = 0.5f;

	void Start ()
	{
		RectTransform _rect = GetComponent<RectTransform> ();
		_rect.anchoredPosition = new Vector2 (_rect.anchoredPosition.x, hiddenY);
		_rect.DOAnchorPos (new Vector2 (_rect.anchoredPosition.x, shownY), duration);
	}

	public void ReverseTweenY ()
	{
		RectTransform _rect = GetComponent<RectTransform> ();
		_rect.DOAnchorPos (new Vector2 (_rect.anchoredPosition.x, hiddenY), duration);
	}
}
