using UnityEngine;

/// <summary>
/// The car's engine sound, played at EVolume. Pausing sets EVolume to 0 and resuming sets it back
/// to the FX volume.
/// </summary>
public class SoundController_Script : MonoBehaviour {

	public AudioClip engineSound_Clip;
	public AudioSource engineSound;
	public static float EVolume;
	/// <summary>
	/// Set by the pause screen; no sound of these scripts plays at it.
	/// </summary>
	public static float LVolume;

	public void Start () {
		EVolume = StartUpSoundController_Script.buttonSound.volume;
		engineSound = (AudioSource)this.gameObject.AddComponent(typeof (AudioSource));
		engineSound.loop = true;
		engineSound.clip = engineSound_Clip;
		engineSound.Play ();
	}

	public void Update () {
		engineSound.volume = EVolume;
	}
}
