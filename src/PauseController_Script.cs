using UnityEngine;

/// <summary>
/// Draws the pause button and the pause overlay in a 1024x768 layout scaled to the screen. Pausing
/// sets Time.timeScale to 0 and PlayerCar_Script.disableControls to true. Every exit path undoes
/// both.
/// </summary>
public class PauseController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public static bool paused;
	public bool resumed = false;
	public bool restarted = false;
	public bool called_mainMenu = false;
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	public Texture pauseTexture;
	public GameObject showAds;
	/// <summary>
	/// 1 means the interstitial has not yet been shown for this pause. OnGUI runs several times per
	/// frame, so showad sets it to 0 to send ShowInterstitial only once. Each exit path sets it
	/// back to 1.
	/// </summary>
	public int flag;
	public void Start () {
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;
		flag = 1;
		// The restart button sets this key to 1 just before reloading. The next start creates the
		// interstitial object once and clears the key, so a normal load skips it.
		if (PlayerPrefs.GetInt("gameRestarted") == 1) {
			GameObject m = new GameObject ("AdmobMIRETRA_Interstitial");
			m.AddComponent ("AdmobMIRETRA_Interstitial");
			PlayerPrefs.SetInt ("gameRestarted", 0);
		}

	}
	
	public void Update () {
	
	}
	public void OnGUI(){

		// Example: on a 2048x1536 screen the scale is (2, 2, 1), so the button at x=760 is drawn
		// at x=1520.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;

		/* Save the original matrix.
		 * matrix - Matrix to use for subsequent GUI rendering.
		 * Any further draw calls will apply this matrix when drawing geometry.
		 */
		Matrix4x4 tempMat = GUI.matrix;

		/* Notes ----------------
		 * guiSkin - The guiSkin that is applied to the GUI.
		 * matrix - Matrix to use for subsequent GUI rendering.
		 * 	Any further draw calls will apply this matrix when drawing geometry.
		 * TRS() - Generate a Trasnlation, Rotation and Scaling matrix.
		 * 	(Creates a matrix that represents the position, rotation and scale of a space.)
		 * 
		 * Format: public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		 * 
		 * Parameters:
		 * 	pos = The position value that will be applied to the new matrix.
		 * 	q = The rotation value that will be applied to the new matrix.
		 * 	s = The scale value that will be applied to the new matrix.
		 */
		GUI.skin=skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;

		if (paused) {
			if(flag==1)
				showad();
			// timeScale is global and survives scene loads, so each exit below must set it back to
			// 1.
			Time.timeScale = 0;
			GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
			if (GUI.Button (new Rect (28, 585, 236, 108), string.Empty, resumeButtonSyle)) {
				resumed = true;
			}

			if (GUI.Button (new Rect (394, 585, 236, 108), string.Empty, replayGamesButtonSyle)) {
				restarted = true;
			}

			if (GUI.Button (new Rect (760, 585, 236, 108), string.Empty, mainMenuButtonSyle)) {
				called_mainMenu = true;
			}

			// These flags are handled in the same OnGUI call that set them. Each one clears itself
			// and paused.
			if (resumed) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;

				// Destroy the ads object after resuming the game
				Destroy (GameObject.Find ("heyZapp"));
				// Pausing set EVolume to 0; it is restored here from the saved button-sound
				// volume.
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
				flag=1;
			}

			if (restarted) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// The statements after LoadLevel still run in this call, so the flag and volumes
				// below are still set.
				Application.LoadLevel ("loadingScene");
				restarted = false;
				PlayerPrefs.SetInt ("gameRestarted", 1);
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
				flag=1;
			}

			if (called_mainMenu) {
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale=1;
				PlayerCar_Script.disableControls=false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu=false;
				paused=false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;			
				flag=1;
			}
						
		} else {
			// Pausing sets disableControls, so the pause button is hidden while the overlay is
			// shown.
			if(!PlayerCar_Script.disableControls)
			{
				if (GUI.Button (new Rect (960, 245, 56, 64), string.Empty, pauseButtonStyle)) {
					SoundController_Script.EVolume = 0;
					SoundController_Script.LVolume = 0;
					startUpSoundController.SendMessage ("playButtonSound");
					paused = true;
					PlayerCar_Script.disableControls = true;
			
				}
			}
		}

		


		/* Apply the original matrix.
		 * matrix - Matrix to use for subsequent GUI rendering.
		 * Any further draw calls will apply this matrix when drawing geometry.
		 */
		GUI.matrix=tempMat;
	}

	/// <summary>
	/// Needs a scene object named "intersiional" that handles ShowInterstitial; otherwise Find
	/// returns null and SendMessage throws.
	/// </summary>
	public void showad () {
					flag=0;
					showAds=GameObject.Find ("intersiional");
					showAds.SendMessage("ShowInterstitial");
	}
}
