/*
 * Plays music and sound effects only when the SoundOn value in PlayerPrefs is 1. Start keeps the
 * object alive across scenes. On first run it creates that pref as 1, and it copies the pref into
 * the static and instance flags. The play methods read the pref again on each call, so a change to
 * it takes effect at once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static int soundOn=1;
	public static bool forceTurnOff;


	public bool soundON = false;


	public AudioSource gameplayMusic;
	public AudioSource btnClick, btnClick2;

	public AudioSource completeDragAnimal;

	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			// The first access searches the scene and caches what it finds, so later calls skip
			// the search; the result is null if no SoundManager exists.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return instance;
		}
	}

	void Start () 
	{
		DontDestroyOnLoad(this.gameObject);
		if( PlayerPrefs.HasKey("SoundOn"))
		{
			soundOn=PlayerPrefs.GetInt("SoundOn");
		}else
		{
			PlayerPrefs.SetInt("SoundOn",1);
			soundOn=1;
			soundON = true;
		}

		if( soundOn==0)
		{
			soundON =false;

		}
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	}
	

	public void Play_GameplayMusic()
	{
		if( gameplayMusic.clip != null)
		{
			if (PlayerPrefs.GetInt ("SoundOn") == 1) 
			{
				gameplayMusic.Play ();
			}
		}
	}
	public void PlaySound_completeDragAnimal()
	{
		if( completeDragAnimal.clip != null)
		{
			if (PlayerPrefs.GetInt ("SoundOn") == 1) 
			{
				completeDragAnimal.Play ();
			}
		}
	}

	public void Stop_GameplayMusic()
	{
		if( gameplayMusic.clip != null)
		{
				gameplayMusic.Stop ();
		}
	}



	public void Play_ButtonClick()
	{
		Debug.Log ("SoundOn == " + PlayerPrefs.GetInt ("SoundOn"));

		if( PlayerPrefs.GetInt("SoundOn") == 1)
		{
				btnClick.Play ();
		}
	}

	public static void PlaySound(string s)
	{
		Debug.Log ("Ova funkcija da se sredi. Poziva se: " + s);
	}

	public static void StopSound(string s)
	{
		Debug.Log ("Ova funkcija da se sredi. Poziva se: " + s);
	}

	public static bool IsSoundPlaying(string s)
	{
		Debug.Log ("Ova funkcija da se sredi. Poziva se: " + s);
		return false;
	}



}
