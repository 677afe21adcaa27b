/*
 * Plays each sound from its own AudioSource only while sound is on, keeping the setting in
 * PlayerPrefs as SOUND_OFF, 0 for on and 1 for off.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept across scenes; _obj is set in Awake. One AudioSource a sound. Sound on or off is kept in
/// PlayerPrefs and shown on soundHandler, the scene's sound button.
/// </summary>
public class SoundManagaer : MonoBehaviour {

	public static SoundManagaer _obj;
	public AudioSource introMusic, countDownSound, crowdSound, iplHornSound, ballHitSound, bowledSound, sixHitSound, mileStoneSound, swooshSound;
	public GameObject soundHandler;
	bool b_isSoundOn;

	void Awake ()
	{
		if (!GameManager.KeepFirst (_obj, this))
			return;
		_obj = this;
		// A missing key reads as 0, so sound starts on.
		b_isSoundOn = PlayerPrefs.GetInt ("SOUND_OFF") == 0;
	}

	void Start ()
	{
		// Looping is set even when sound is off, so it holds if the music is played later.
		introMusic.loop = true;
		PlaySound (introMusic);
		toggleSoundButton ();
	}

	void PlaySound (AudioSource _source)
	{
		if (b_isSoundOn)
			_source.Play ();
	}

	public void soundOnOff ()
	{
		b_isSoundOn = !b_isSoundOn;
		PlayerPrefs.SetInt ("SOUND_OFF", b_isSoundOn ? 0 : 1);
		// Turning sound off stops everything; turning it on restarts nothing, not even the intro
		// music.
		if (!b_isSoundOn)
			StopAllSounds ();
		toggleSoundButton ();
	}

	public void toggleSoundButton ()
	{
		if (soundHandler)
			soundHandler.GetComponentInChildren<Text> ().text = b_isSoundOn ? "Sound On" : "Sound Off";
	}

	public void StopIntroMusic ()
	{
		introMusic.Stop ();
	}

	public void StopAllSounds ()
	{
		// Takes every AudioSource on this object, not only the named fields.
		foreach (AudioSource _source in GetComponents<AudioSource> ())
			_source.Stop ();
	}

	public void PlayCountDownSound () { PlaySound (countDownSound); }
	public void PlayCrowdSound () { PlaySound (crowdSound); }
	public void PlayIPL_Horn () { PlaySound (iplHornSound); }
	public void PlayBallHitSound () { PlaySound (ballHitSound); }
	public void PlayBowledSound () { PlaySound (bowledSound); }
	public void PlaySixHitSound () { PlaySound (sixHitSound); }
	public void PlayMileStoneSound () { PlaySound (mileStoneSound); }
	public void PlaySwooshSound () { PlaySound (swooshSound); }
}
