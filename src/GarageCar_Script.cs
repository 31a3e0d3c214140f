/*
 * Drives a garage car with a simple automatic gearbox. Each frame Update derives engine RPM from
 * the front wheels, lets ShiftGears pick a gear, and sets both front wheels' motor torque from
 * that gear and the static speedFactor. freezeCar sets speedFactor for all instances.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GarageCar_Script : MonoBehaviour
{	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;

	
	public float[] GearRatio;
	public int CurrentGear ;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	
	[NonSerialized]
	public static float speedFactor;
	
	private float EngineRPM;

	[NonSerialized]
	public static bool freezeCar;
	
	public virtual void Start()
	{
		assignCenterOfMassToSelectedCar();
	}

	public virtual void Update()
	{
		// Drag grows with speed, so 50 units per second gives a drag of 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
	
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];	
		ShiftGears();

		// Torque falls as the ratio rises, so 600 / 3 × 2.5 gives 500. speedFactor is updated only
		// after this line, so a change to freezeCar reaches the wheels on the next frame.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		
		if(freezeCar == true)
		{
			speedFactor = 0;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			speedFactor = 2.5f;
			rigidbody.constraints = RigidbodyConstraints.None;
		}
	}
	
	public virtual void ShiftGears()
	{
		int AppropriateGear;

		if (EngineRPM >= MaxEngineRPM) 
		{
			AppropriateGear = CurrentGear;
			
			// Picks the first gear, counting up from index 0, that keeps the left wheel's rpm
			// times its ratio under MaxEngineRPM. If no gear does, the gear stays as it was.
			for (int i = 0; i < GearRatio.Length; i ++ ) 
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) 
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if (EngineRPM <= MinEngineRPM) 
		{
			AppropriateGear = CurrentGear;
			
			// Searches from the highest index down for a gear whose product exceeds MinEngineRPM,
			// and keeps the current gear when none does.
			for (int j = GearRatio.Length-1; j >= 0; j -- ) 
			{
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) 
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}



	//changes centerOfMass of each car to reflect its original centre of mass 
	//which is similar to each original version of the car
	public virtual void assignCenterOfMassToSelectedCar()
	{
		// Values 1 to 6 each set a fixed offset; any other value leaves the rigidbody's center of
		// mass unchanged.
		int selectedCar = PlayerPrefs.GetInt("SelectedPlayerCar");
		if(selectedCar == 1)
			rigidbody.centerOfMass = new Vector3(0.03f, 0, 0);
		else  if(selectedCar == 2)
			rigidbody.centerOfMass = new Vector3(-0.038f, 0.1f, 0);
		else  if(selectedCar == 3)
			rigidbody.centerOfMass = new Vector3(0.03f, 0.1f, 0);
		else  if(selectedCar == 4)
			rigidbody.centerOfMass = new Vector3(-0.085f, 0.1f, 0);
		else if(selectedCar == 5)
			rigidbody.centerOfMass = new Vector3(-0.052f, 0.1f, 0);
		else  if(selectedCar == 6)
			rigidbody.centerOfMass = new Vector3(0.03f, 0, 0);
	}
}
