/*
 * Sets up the game's persistent audio: on start it requests an interstitial ad, resets the racer
 * flags, adds a looping music source and a button-sound source, restores saved volumes from
 * PlayerPrefs, survives scene loads and then opens the main menu scene. Other scripts reach it by
 * message or through the static buttonSound to switch music tracks, step volumes and play the
 * click.
 */
using UnityEngine;

public class StartUpSoundController_Script : MonoBehaviour {

	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioSource bgMusic;
	public static AudioSource buttonSound;
	public GameObject showAds;
	public static int player_flag;
	public static int enemy1_flag;
	public static int enemy2_flag;
	public static int enemy3_flag;
	public static int enemy4_flag;
	public static int enemy5_flag;
	public static int p_checkPoint;
	public static int e1_checkPoint;
	public static int e2_checkPoint;
	public static int e3_checkPoint;
	public static int e4_checkPoint;
	public static int e5_checkPoint;
	public static int p_flag;
	public static int e1_flag;
	public static int e2_flag;
	public static int e3_flag;
	public static int e4_flag;
	public static int e5_flag;
	public void Start () {
		showAds= GameObject.Find ("intersiional");
		showAds.SendMessage ("RequestInterstitial");		
		player_flag=1;
		enemy1_flag=1;
		enemy2_flag=1;
		enemy3_flag=1;
		enemy4_flag=1;
		enemy5_flag=1;
		bgMusic = (AudioSource)this.gameObject.AddComponent(typeof (AudioSource));
		bgMusic.loop=true;
		bgMusic.clip=bgMusic_MenuClip;
		bgMusic.volume=1.0f;
		bgMusic.Play();

		buttonSound = (AudioSource)this.gameObject.AddComponent(typeof (AudioSource));
		buttonSound.clip=buttonSound_Clip;
		buttonSound.volume=1.0f;
		// Keeping this object across scene loads keeps both sources and the static buttonSound
		// reference alive after loadMainMenu.
		DontDestroyOnLoad(this.gameObject);

		if(PlayerPrefs.HasKey("soundVolume"))
		{
			bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
		}
		else
		{
			bgMusic.volume =1.0f;
		}

		if(PlayerPrefs.HasKey("FXVolume"))
		{
			buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
		}
		else
		{
			buttonSound.volume =1.0f;
		}

		loadMainMenu ();
	}

	public void loadMainMenu(){
		Application.LoadLevel ("mainMenuScene");
	}
	/// <summary>
	/// Stop before swapping the clip, then Play so the new track starts from its beginning.
	/// </summary>
	public void setGamePlayBGMusic ()
	{
		bgMusic.Stop ();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play ();
	}
	public void setMenuBGMusic ()
	{
		bgMusic.Stop ();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play ();
	}
	public void soundVolumeInc ()
	{
		// Volume steps by 0.1 and the new value is saved, so the next Start restores it.
		if (bgMusic.volume < 1.0) {
			bgMusic.volume = bgMusic.volume + 0.1f;
			PlayerPrefs.SetFloat ("soundVolume", bgMusic.volume);
		}
	}

	public void soundVolumeDec ()
	{
		if (bgMusic.volume > 0.0f) {
			bgMusic.volume = bgMusic.volume - 0.1f;
			PlayerPrefs.SetFloat ("soundVolume", bgMusic.volume);
		}
	}

	public void FXVolumeInc ()
	{
		if (buttonSound.volume < 1.0) {
			buttonSound.volume = buttonSound.volume + 0.1f;
			PlayerPrefs.SetFloat ("FXVolume", buttonSound.volume);
		}
	}
	
	public void FXVolumeDec ()
	{
		if (buttonSound.volume > 0.0) {
			buttonSound.volume = buttonSound.volume - 0.1f;
			PlayerPrefs.SetFloat ("FXVolume", buttonSound.volume);
		}
	}

	public void playButtonSound ()
	{
		// PlayOneShot lets rapid clicks overlap instead of restarting the sound.
		buttonSound.PlayOneShot (buttonSound_Clip);
	}
}
