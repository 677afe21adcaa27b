using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The host's button: the scene methods it is wired to, as the engine's inspector would.</summary>
public class Button : MonoBehaviour
{
	public Action onClick;
}

/// <summary>Marks a panel placed from the bottom edge of the screen: below it (y under 0) it is out of view.</summary>
public class BottomAnchor : MonoBehaviour { }

/// <summary>What a user does through the start: press buttons, tap, wait, look.</summary>
public static class Host
{
	public const float Frame = 1f / 60f;

	public static void Start (string serverUrl)
	{
		Scenes.ServerUrl = serverUrl;
		Scenes.Register ();
		Engine.LoadLevel ("IntroScene");
		Engine.Step (Frame);
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / Frame) && !Engine.QuitRequested; i++) Engine.Step (Frame);
	}

	public static void Click (string name)
	{
		GameObject go = Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy && o.GetComponent<Button> () != null);
		if (go == null) {
			Engine.Log ("no button " + name);
			return;
		}
		EventSystem.current.currentSelectedGameObject = go;
		try {
			go.GetComponent<Button> ().onClick ();
		} catch (Exception e) {
			Engine.Report (e);
		}
		Engine.Step (Frame);
		// A scene the click loaded is shown after its first frame, when its Start has run.
		if (!go) Engine.Step (Frame);
	}

	public static void Show ()
	{
		Engine.Log ("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Objects) {
			Text text = go.GetComponent<Text> ();
			if (text && go.activeInHierarchy && Visible (go.transform)) Engine.Log (Path (go.transform) + ": " + text.text);
		}
	}

	static bool Visible (Transform t)
	{
		if (Math.Abs (t.position.y) > 6f) return false;
		for (; t != null; t = t.parent) {
			Vector2 at = ((RectTransform)t).anchoredPosition;
			if (Math.Abs (at.x) >= Screen.width || Math.Abs (at.y) >= Screen.height || (t.GetComponent<BottomAnchor> () && at.y < 0f)) return false;
		}
		return true;
	}

	static string Path (Transform t)
	{
		return t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
	}

	/// <summary>Runs one command line; false when it ends the session.</summary>
	public static bool Run (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "": break;
		case "click": Click (arg); break;
		case "name": GameManager._obj.m_userName = arg; break;
		case "tap": Engine.Press (KeyCode.Mouse0); Engine.Step (Frame); break;
		case "back": Engine.Press (KeyCode.Escape); Engine.Step (Frame); break;
		case "background": Engine.Broadcast ("OnApplicationPause", true); Engine.Step (Frame); Engine.Broadcast ("OnApplicationPause", false); break;
		case "wait": Wait (float.Parse (arg, System.Globalization.CultureInfo.InvariantCulture)); break;
		case "show": Show (); break;
		case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
		case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
		case "quit": return false;
		default: Engine.Log ("unknown command " + words [0]); break;
		}
		return !Engine.QuitRequested;
	}
}
