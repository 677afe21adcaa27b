// Stand-in for the device plug-in EtceteraAndroid (the share sheet and toasts): each call is printed.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void shareWithNativeShareIntent (string text, string subject, string chooserTitle, string imagePath)
	{
		Engine.Log ("share: " + subject + " | " + text.Replace ("\n", " ") + " | " + imagePath);
	}

	public static void showToast (string text, bool shortDuration)
	{
		Engine.Log ("toast: " + text);
	}
}
