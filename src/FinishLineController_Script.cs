/*
 * Counts laps at the finish trigger and ends the race. Each car's lap count rises on every
 * crossing until it reads 2, and the next crossing records the shared race timer for that car. For
 * enemies it also sets their e flag to 2, which stops CheckPointController_Script from updating
 * their progress value. For the player it calls gameOver, which runs the Timer_Script ranking
 * steps and loads the results scene.
 */
using UnityEngine;

[System.Serializable]
public class FinishLineController_Script : MonoBehaviour
{
	public StartUpSoundController_Script startUpSoundController;
	
	public virtual void Start () 	
	{
		// Looked up once here; gameOver sends a message through it, so Start must have run before
		// the player can finish.
		startUpSoundController = (StartUpSoundController_Script)GameObject.FindObjectOfType(typeof(StartUpSoundController_Script));	//Sound
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
        if (other.CompareTag("playerCar"))
        {
			if (carsController_Script.player_lapCount == 2)
			{
				Timer_Script.player_Timer = Timer_Script.timer;
				gameOver();
			}
			else
				carsController_Script.player_lapCount ++;
        }

		
		if (other.CompareTag("enemyCar1")) {
			if (carsController_Script.enemy1_lapCount == 2) {
				Timer_Script.enemy1_Timer = Timer_Script.timer;
				StartUpSoundController_Script.e1_flag = 2;
				} 
			else
				carsController_Script.enemy1_lapCount++;
		}  
		
		if (other.CompareTag("enemyCar2")) {
			if (carsController_Script.enemy2_lapCount == 2) {
				Timer_Script.enemy2_Timer = Timer_Script.timer;
				StartUpSoundController_Script.e2_flag = 2;
				} else
				carsController_Script.enemy2_lapCount ++;
		}
		
		if (other.CompareTag("enemyCar3")) {
			if (carsController_Script.enemy3_lapCount == 2) {
				Timer_Script.enemy3_Timer = Timer_Script.timer;
				StartUpSoundController_Script.e3_flag = 2;
				} else
				carsController_Script.enemy3_lapCount ++;
		}
		
		if (other.CompareTag("enemyCar4")) {
			if (carsController_Script.enemy4_lapCount == 2) {
				Timer_Script.enemy4_Timer = Timer_Script.timer;
				StartUpSoundController_Script.e4_flag = 2;
				} else
				carsController_Script.enemy4_lapCount ++;
		}
		
		if (other.CompareTag("enemyCar5")) {
			if (carsController_Script.enemy5_lapCount == 2) {
				Timer_Script.enemy5_Timer = Timer_Script.timer;
				StartUpSoundController_Script.e5_flag = 2;
				} else
				carsController_Script.enemy5_lapCount ++;
		}  
	}
		
	public virtual void gameOver()
	{
		Timer_Script.assignTimersToEachCar();
		Timer_Script.setPositionsAccordingToTime();

		startUpSoundController.SendMessage("setMenuBGMusic");
		
		// Alternates two stored flags: the first game over sets gameOver1 and the next one sets
		// gameOver2. GameOverController_Script resets both when it sees gameOver2, so, starting
		// from cleared flags, every second game over takes that path.
		if(PlayerPrefs.GetInt("gameOver1") == 1)
			PlayerPrefs.SetInt("gameOver2",1);
		else
		PlayerPrefs.SetInt("gameOver1",1);

		Application.LoadLevel("gameOverScene");
	}
}
