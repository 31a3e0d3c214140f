/*
 * Tracks each car's progress around the track by checkpoint. When a car tagged playerCar or
 * enemyCar1 to enemyCar5 enters this trigger, the checkpoint's number is read from its object name
 * into carsController_Script, and a second progress value and two flags are updated in static
 * fields of StartUpSoundController_Script. Each tag runs the same state machine on its own set of
 * fields, so one car's entry never changes another car's values here. The per-car e flags are
 * shared with FinishLineController_Script, which sets an enemy's flag to 2 when that car finishes.
 */
using UnityEngine;

[System.Serializable]
public class CheckPointController_Script : MonoBehaviour
{
    /// <summary>
    /// The collider's tag picks which car's fields are updated, and the tags are distinct, so at
    /// most one block below does anything per call. The checkpoint object's name must be an integer
    /// string, because int.Parse throws on anything else and the handler then stops before any
    /// field is written for that car.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("playerCar"))
		{
			carsController_Script.player_checkPoint = int.Parse(transform.name);  //Check Point Number Save

			// While player_flag is 1, only checkpoint 1 is acted on: it sets p_checkPoint to 1 and
			// drops player_flag to 0, which starts the counting below. Any other checkpoint hit in
			// that state only updates player_checkPoint.
			if(StartUpSoundController_Script.player_flag == 1 && carsController_Script.player_checkPoint == 1)
			{
				StartUpSoundController_Script.p_checkPoint = carsController_Script.player_checkPoint;
				StartUpSoundController_Script.player_flag = 0;
			}
			else
			{
				// The 107 test runs before the counting below, so entering checkpoint 107 switches
				// p_flag to 1 and that same hit is already counted with the +107 rule.
				if(StartUpSoundController_Script.player_flag == 0 && carsController_Script.player_checkPoint == 107)
				{
					Debug.Log("hitP");
					StartUpSoundController_Script.p_flag = 1;
				}
				
				if(StartUpSoundController_Script.player_flag == 0)
				{
					// With p_flag at 0 the value is the checkpoint number plus one, so entering
					// checkpoint 40 stores 41.
					if(StartUpSoundController_Script.p_flag == 0)
						StartUpSoundController_Script.p_checkPoint = carsController_Script.player_checkPoint + 1;
	
					
						
					// With p_flag at 1 every checkpoint adds 107, so checkpoint 107 stores 214 and
					// a later checkpoint 1 stores 108.
					if(StartUpSoundController_Script.p_flag == 1)
						if(carsController_Script.player_checkPoint == 1)
						{
							StartUpSoundController_Script.p_checkPoint = carsController_Script.player_checkPoint + 107;
							Debug.Log("player_checkPoint :"+ StartUpSoundController_Script.p_checkPoint);
						}
						else
						{
							StartUpSoundController_Script.p_checkPoint = carsController_Script.player_checkPoint + 107;
							Debug.Log("player_checkPoint :"+ StartUpSoundController_Script.p_checkPoint);
						}
						}
			}
		} 
		
		if (other.CompareTag("enemyCar1")) {
            carsController_Script.enemy1_checkPoint = int.Parse(transform.name);  //Check Point Number Save
            
            if(StartUpSoundController_Script.enemy1_flag == 1 && carsController_Script.enemy1_checkPoint == 1)
            {
            	StartUpSoundController_Script.e1_checkPoint = carsController_Script.enemy1_checkPoint;
            	StartUpSoundController_Script.enemy1_flag = 0;
            }
            else
            {
            	// Unlike the player block, this also requires e1_flag to be 0, so once
            	// FinishLineController_Script has set it to 2 for a finished car, checkpoint 107
            	// cannot put it back to 1.
            	if(StartUpSoundController_Script.enemy1_flag == 0 && carsController_Script.enemy1_checkPoint == 107 && StartUpSoundController_Script.e1_flag == 0)
				{
					Debug.Log("hit1");
					StartUpSoundController_Script.e1_flag = 1;
				}
				
				// When e1_flag is 2, neither rule below matches, so e1_checkPoint keeps its value
				// from before the finish while enemy1_checkPoint keeps updating.
				if(StartUpSoundController_Script.enemy1_flag == 0)
				{
					if(StartUpSoundController_Script.e1_flag == 0)
						StartUpSoundController_Script.e1_checkPoint = carsController_Script.enemy1_checkPoint + 1;
	
					
					if(StartUpSoundController_Script.e1_flag == 1)
					{
						
							StartUpSoundController_Script.e1_checkPoint = carsController_Script.enemy1_checkPoint + 107;
							Debug.Log("cars_enemy1_checkPoint : " + StartUpSoundController_Script.e1_checkPoint );
						
					}
						}
            }
        }  
		
		// Same steps as enemyCar1, using enemy2_flag, e2_flag and e2_checkPoint.
		if (other.CompareTag("enemyCar2")) {
            carsController_Script.enemy2_checkPoint = int.Parse(transform.name);  //Check Point Number Save
            
            if(StartUpSoundController_Script.enemy2_flag == 1 && carsController_Script.enemy2_checkPoint == 1)
            {
            	StartUpSoundController_Script.e2_checkPoint = carsController_Script.enemy2_checkPoint;
            	StartUpSoundController_Script.enemy2_flag = 0;
            }
            else
            {
            	if(StartUpSoundController_Script.enemy2_flag == 0 && carsController_Script.enemy2_checkPoint == 107 && StartUpSoundController_Script.e2_flag == 0)
				{
					Debug.Log("hit2");
					StartUpSoundController_Script.e2_flag = 1;
				}
				
				if(StartUpSoundController_Script.enemy2_flag == 0)
				{
					if(StartUpSoundController_Script.e2_flag == 0)
						StartUpSoundController_Script.e2_checkPoint = carsController_Script.enemy2_checkPoint + 1;
					
					if(StartUpSoundController_Script.e2_flag == 1)
					{
						
							StartUpSoundController_Script.e2_checkPoint = carsController_Script.enemy2_checkPoint + 107;
							Debug.Log("cars_enemy2_checkPoint : " + StartUpSoundController_Script.e2_checkPoint );
						}
						}
            }
        }
		
		// Same steps as enemyCar1, using enemy3_flag, e3_flag and e3_checkPoint.
		if (other.CompareTag("enemyCar3")) {
            carsController_Script.enemy3_checkPoint = int.Parse(transform.name);  //Check Point Number Save
            
            if(StartUpSoundController_Script.enemy3_flag == 1 && carsController_Script.enemy3_checkPoint == 1)
            {
            	StartUpSoundController_Script.e3_checkPoint = carsController_Script.enemy3_checkPoint;
            	StartUpSoundController_Script.enemy3_flag = 0;
            }
            else
            {
            	if(StartUpSoundController_Script.enemy3_flag == 0 && carsController_Script.enemy3_checkPoint == 107 && StartUpSoundController_Script.e3_flag == 0)
				{
					Debug.Log("hit3");
					StartUpSoundController_Script.e3_flag = 1;
				}
				
				if(StartUpSoundController_Script.enemy3_flag == 0)
				{
					if(StartUpSoundController_Script.e3_flag == 0)
						StartUpSoundController_Script.e3_checkPoint = carsController_Script.enemy3_checkPoint + 1;
	

					if(StartUpSoundController_Script.e3_flag == 1)
					{
						
							StartUpSoundController_Script.e3_checkPoint = carsController_Script.enemy3_checkPoint + 107;
							Debug.Log("cars_enemy3_checkPoint : " + StartUpSoundController_Script.e3_checkPoint );
						
					}
						}
            }
        }
		
		// Same steps as enemyCar1, using enemy4_flag, e4_flag and e4_checkPoint.
		if (other.CompareTag("enemyCar4")) {
            carsController_Script.enemy4_checkPoint = int.Parse(transform.name);  //Check Point Number Save
            
            if(StartUpSoundController_Script.enemy4_flag == 1 && carsController_Script.enemy4_checkPoint == 1)
            {
            	StartUpSoundController_Script.e4_checkPoint = carsController_Script.enemy4_checkPoint;
            	StartUpSoundController_Script.enemy4_flag = 0;
            }
            else
            {
            	if(StartUpSoundController_Script.enemy4_flag == 0 && carsController_Script.enemy4_checkPoint == 107 && StartUpSoundController_Script.e4_flag == 0)
				{
					Debug.Log("hit4");
					StartUpSoundController_Script.e4_flag = 1;
				}
				
				if(StartUpSoundController_Script.enemy4_flag == 0)
				{
					if(StartUpSoundController_Script.e4_flag == 0)
						StartUpSoundController_Script.e4_checkPoint = carsController_Script.enemy4_checkPoint + 1;
					
					if(StartUpSoundController_Script.e4_flag == 1)
					{
						
							StartUpSoundController_Script.e4_checkPoint = carsController_Script.enemy4_checkPoint + 107;
							Debug.Log("cars_enemy4_checkPoint : " + StartUpSoundController_Script.e4_checkPoint );
						
						}
						}
            }
        }
		
		// Same steps as enemyCar1, using enemy5_flag, e5_flag and e5_checkPoint.
		if (other.CompareTag("enemyCar5")) {
            carsController_Script.enemy5_checkPoint = int.Parse(transform.name);  //Check Point Number Save
            
            if(StartUpSoundController_Script.enemy5_flag == 1 && carsController_Script.enemy5_checkPoint == 1)
            {
            	StartUpSoundController_Script.e5_checkPoint = carsController_Script.enemy5_checkPoint;
            	StartUpSoundController_Script.enemy5_flag = 0;
            }
            else
            {
            	if(StartUpSoundController_Script.enemy5_flag == 0 && carsController_Script.enemy5_checkPoint == 107 && StartUpSoundController_Script.e5_flag == 0)
				{
					Debug.Log("hit5");
					StartUpSoundController_Script.e5_flag = 1;
				}
				
				if(StartUpSoundController_Script.enemy5_flag == 0)
				{
					if(StartUpSoundController_Script.e5_flag == 0)
						StartUpSoundController_Script.e5_checkPoint = carsController_Script.enemy5_checkPoint + 1;
					
					if(StartUpSoundController_Script.e5_flag == 1)
					{
						
							StartUpSoundController_Script.e5_checkPoint = carsController_Script.enemy5_checkPoint + 107;
							Debug.Log("cars_enemy5_checkPoint : " + StartUpSoundController_Script.e5_checkPoint );
						}
						}
            }
        }  
	}
}
