using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Counts down the start, then sets startRace and times the race. When the player finishes it gives
/// each car a time and ranks the six times for the results screen.
/// </summary>
public class Timer_Script : MonoBehaviour {

	public float startDelay = 3.0f;
	public static bool startRace;
	public static float timer;
	public static float player_Timer;
	public static float enemy1_Timer;
	public static float enemy2_Timer;
	public static float enemy3_Timer;
	public static float enemy4_Timer;
	public static float enemy5_Timer;
	/// <summary>
	/// Each car's time mapped to its name, the player's as "You".
	/// </summary>
	public static Hashtable hashTemp = new Hashtable ();
	/// <summary>
	/// The six times in ascending order; index 0 is first place.
	/// </summary>
	public static float[] timePositionArray = new float[6];

	public void Start () {
		timer = 0;
		startRace = false;
		player_Timer = enemy1_Timer = enemy2_Timer = enemy3_Timer = enemy4_Timer = enemy5_Timer = 0;
	}

	// Time.deltaTime is 0 while paused, so the countdown and the clock stop.
	public void Update () {
		if (startRace)
			timer += Time.deltaTime;
		else {
			startDelay -= Time.deltaTime;
			startRace = startDelay <= 0;
		}
	}

	public static void assignTimersToEachCar () {
		hashTemp.Clear ();
		player_Timer = addTimer (player_Timer, StartUpSoundController_Script.p_checkPoint, "You");
		enemy1_Timer = addTimer (enemy1_Timer, StartUpSoundController_Script.e1_checkPoint, "Rival 1");
		enemy2_Timer = addTimer (enemy2_Timer, StartUpSoundController_Script.e2_checkPoint, "Rival 2");
		enemy3_Timer = addTimer (enemy3_Timer, StartUpSoundController_Script.e3_checkPoint, "Rival 3");
		enemy4_Timer = addTimer (enemy4_Timer, StartUpSoundController_Script.e4_checkPoint, "Rival 4");
		enemy5_Timer = addTimer (enemy5_Timer, StartUpSoundController_Script.e5_checkPoint, "Rival 5");
	}

	/// <summary>
	/// A car that has not finished (time 0) gets a time behind the player's: one second, plus one
	/// for each checkpoint it is behind. hashTemp is keyed by time, so a time already taken is moved
	/// on by a hundredth.
	/// </summary>
	static float addTimer (float time, int checkPoint, string carName) {
		if (time == 0)
			time = player_Timer + 1 + Math.Max (0, StartUpSoundController_Script.p_checkPoint - checkPoint);
		while (hashTemp.ContainsKey (time))
			time += 0.01f;
		hashTemp.Add (time, carName);
		return time;
	}

	public static void setPositionsAccordingToTime () {
		timePositionArray = new float[] { player_Timer, enemy1_Timer, enemy2_Timer, enemy3_Timer, enemy4_Timer, enemy5_Timer };
		Array.Sort (timePositionArray);
	}

	/// <summary>
	/// Minutes, seconds and hundredths, e.g. 83.456 gives "01:23:45".
	/// </summary>
	public static string setTimeFormatforDisplay (float seconds) {
		int hundredths = (int)(seconds * 100);
		return string.Format ("{0:00}:{1:00}:{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}
}
