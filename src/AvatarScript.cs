/*
 * Lets the player pick an avatar from a grid of framed images under _avatarContainer and saves the
 * choice as an integer index in PlayerPrefs. A click only moves the red highlight and remembers
 * the clicked child's name. SetAvatar stores the index, closes the screen through ButtonHandler
 * and refreshes the shown sprite. The saved index selects both a child of the container and an
 * entry in GameManager's sprite array, so the two must be in the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AvatarScript : MonoBehaviour {

	public static AvatarScript _obj;
	public Sprite _basicFrame;
	public GameObject _avatarContainer;
	private string selectedAvatar;
	public GameObject _avatarClip;
	public GameObject _avatarAction;
	void Start () 
	{	
		// Other scripts, such as ButtonHandler, reach this instance through the static _obj, which
		// is only set once Start has run.
		_obj = this;
		HighlightSelectedAvatar();
	}
	
	public void AvatarClicked()
	{
		selectedAvatar = EventSystem.current.currentSelectedGameObject.name;
		ResetAllFrame();
		_avatarContainer.transform.FindChild(selectedAvatar).GetComponent<Image>().color = Color.red;

	}
	public void ResetAllFrame()
	{	
		// Clears children 0 to 14 inclusive, so the container needs at least 15 children or
		// GetChild throws.
		for (int i = 0; i <= 14; i++) {
			_avatarContainer.transform.GetChild(i).GetComponent<Image>().color = Color.white;
		}
	}

	public void HighlightSelectedAvatar()
	{
		ResetAllFrame();
		// PlayerPrefs.GetInt returns 0 for a missing key, so on first run child 0 is highlighted.
		_avatarContainer.transform.GetChild(PlayerPrefs.GetInt("P_SELECTED_AVATAR")).GetComponent<Image>().color = Color.red;
		selectedAvatar = _avatarContainer.transform.GetChild(PlayerPrefs.GetInt("P_SELECTED_AVATAR")).name;
	}
	public void SetAvatar()
	{
		// The first six characters of the clicked button's name are dropped and the rest is parsed
		// as the avatar index. selectedAvatar is the clicked avatar, else the one highlighted as
		// selected.
		PlayerPrefs.SetInt("P_SELECTED_AVATAR",int.Parse(selectedAvatar.Substring(6)));
		ButtonHandler._obj.HideAvatarScreen ();
		HighlightSelectedAvatar();
		DisplayAvatar();
	}
	public void DisplayAvatar()
	{
		if(_avatarClip)
		{
			_avatarClip.GetComponent<Image>().sprite = GameManager._obj._avatarSprite[PlayerPrefs.GetInt("P_SELECTED_AVATAR")];
			// An index of 0 shows "Set Picture" and any higher index shows "Change Picture".
			if(PlayerPrefs.GetInt("P_SELECTED_AVATAR") > 0)
			{
				_avatarAction.GetComponent<Text>().text = "Change Picture";
			}else
			{
				_avatarAction.GetComponent<Text>().text = "Set Picture";
			}
		}
	}
}
