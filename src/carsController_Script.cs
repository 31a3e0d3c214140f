using UnityEngine;

/// <summary>
/// Each car's last checkpoint number and lap count, used by the checkpoints and the finish line.
/// Start resets them and the progress kept in StartUpSoundController_Script, so a restarted race
/// counts from scratch. With lap counts from 0, the first crossing of the line is the start and the
/// third finishes the two-lap race.
/// </summary>
public class carsController_Script : MonoBehaviour {

	public static int player_checkPoint;
	public static int enemy1_checkPoint;
	public static int enemy2_checkPoint;
	public static int enemy3_checkPoint;
	public static int enemy4_checkPoint;
	public static int enemy5_checkPoint;
	public static int player_lapCount;
	public static int enemy1_lapCount;
	public static int enemy2_lapCount;
	public static int enemy3_lapCount;
	public static int enemy4_lapCount;
	public static int enemy5_lapCount;

	public void Start () {
		player_checkPoint = enemy1_checkPoint = enemy2_checkPoint = enemy3_checkPoint = enemy4_checkPoint = enemy5_checkPoint = 0;
		player_lapCount = enemy1_lapCount = enemy2_lapCount = enemy3_lapCount = enemy4_lapCount = enemy5_lapCount = 0;
		StartUpSoundController_Script.player_flag = StartUpSoundController_Script.enemy1_flag = StartUpSoundController_Script.enemy2_flag = 1;
		StartUpSoundController_Script.enemy3_flag = StartUpSoundController_Script.enemy4_flag = StartUpSoundController_Script.enemy5_flag = 1;
		StartUpSoundController_Script.p_flag = StartUpSoundController_Script.e1_flag = StartUpSoundController_Script.e2_flag = 0;
		StartUpSoundController_Script.e3_flag = StartUpSoundController_Script.e4_flag = StartUpSoundController_Script.e5_flag = 0;
		StartUpSoundController_Script.p_checkPoint = StartUpSoundController_Script.e1_checkPoint = StartUpSoundController_Script.e2_checkPoint = 0;
		StartUpSoundController_Script.e3_checkPoint = StartUpSoundController_Script.e4_checkPoint = StartUpSoundController_Script.e5_checkPoint = 0;
	}
}
