/*
 * Keeps the shared SoundManager.soundOn flag, the saved "SoundOn" preference and the speaker icon
 * in step. Start runs InitialiseSoundSettings, which calls SoundAndMusicon to apply the saved
 * state to the flag, the first child's sprite and the gameplay music. SoundAndMusicOff inverts
 * that saved state. SoundOnOff inverts the flag and toggles a separate image found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSettings : MonoBehaviour {
	void Start () {
		InitialiseSoundSettings ();
	}
	public Sprite soundON;
	public Sprite soundOFF;
	public void InitialiseSoundSettings()
	{
		// With no saved key the flag is left as is, but SoundAndMusicon then reads GetInt as 0 and
		// starts muted.
		if (PlayerPrefs.HasKey ("SoundOn")) 
		{
			SoundManager.soundOn = PlayerPrefs.GetInt ("SoundOn");
		}
		SoundAndMusicon ();
	}

	public void SoundOnOff(){
		// The named image is enabled when sound turns off, so it marks the muted state.
		if (SoundManager.soundOn == 1) {
			SoundManager.soundOn = 0;
			GameObject.Find ("SoundOnOff").GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}else{
			SoundManager.soundOn = 1;
			GameObject.Find ("SoundOnOff").GetComponent<UnityEngine.UI.Image> ().enabled = false;
		}
		PlayerPrefs.SetInt("SoundOn", SoundManager.soundOn);
		PlayerPrefs.Save ();
	}
	public void SoundAndMusicOff()
	{
		// Decides from the saved preference rather than soundOn, so a missing key, read as 0,
		// unmutes.
		if (PlayerPrefs.GetInt ("SoundOn") == 1) {
			
			Debug.Log ("MUTE");

			SoundManager.soundOn = 0;
			PlayerPrefs.SetInt ("SoundOn", SoundManager.soundOn);
			PlayerPrefs.SetInt("SoundOn",0);
			transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = soundOFF;
			SoundManager.Instance.Stop_GameplayMusic ();
		}
		else {
			Debug.Log ("UNMUTE");
			SoundManager.soundOn = 1;

			PlayerPrefs.SetInt("SoundOn",SoundManager.soundOn);
			PlayerPrefs.SetInt("SoundOn",1);
			transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = soundON;
			SoundManager.Instance.Play_GameplayMusic ();
		}
	}

	public void SoundAndMusicon()
	{
		if (PlayerPrefs.GetInt ("SoundOn") == 0) {

			Debug.Log ("MUTE");

			SoundManager.soundOn = 0;

			PlayerPrefs.SetInt ("SoundOn", SoundManager.soundOn);
			PlayerPrefs.SetInt("SoundOn",0);
			transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = soundOFF;
			SoundManager.Instance.Stop_GameplayMusic ();
		}
		else {

			Debug.Log ("UNMUTE");
			SoundManager.soundOn = 1;

			PlayerPrefs.SetInt("SoundOn",SoundManager.soundOn);
			PlayerPrefs.SetInt("SoundOn",1);
			transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = soundON;
			SoundManager.Instance.Play_GameplayMusic ();
		}
	}
}
