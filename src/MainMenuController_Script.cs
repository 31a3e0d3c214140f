using UnityEngine;

/// <summary>
/// Main menu. Its scene is not part of these scripts: the pause screen and the results screen set
/// isFromGamePlay when they return to it.
/// </summary>
public class MainMenuController_Script : MonoBehaviour {

	public static bool isFromGamePlay;
}
