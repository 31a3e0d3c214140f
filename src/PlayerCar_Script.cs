using UnityEngine;
/// <summary>
/// Front-wheel car: applies gear-based torque, steers from tilt, sets drag by surface, and draws
/// the speedometer, reverse/brake area and camera button.
/// </summary>
public class PlayerCar_Script : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear = 0;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float speedFactor=1;
	public float throttle = 10.0f;
	public GameObject light1,light2;
	private float EngineRPM = 0.0f;
	private GameObject[] checkPointsArray;
	/// <summary>
	/// Static so the pause screen can hide the driving controls. Being static, it keeps its value
	/// across scene loads until something resets it.
	/// </summary>
	public static bool disableControls;
	public static int packageBarWidth=500;
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public bool offRoad=false;
	public int speedoMeter=0;
	public GameObject carFollowSoundGO;
	public Transform[] checkpointsArray;
	public StartUpSoundController_Script startUpSoundController;
	int cameraCounter=1;
	public Texture bgLayertopTexture;
	public Texture bgLayerbottomTexture;
	public GUIStyle raceButtonStyle;
	public GUIStyle brakeButtonStyle;
	public GUIStyle reverseButtonStyle;
	public GUIStyle resetButtonStyle;
	public GUIStyle cameraButtontStyle;
	public GUIStyle speedTextStyle;
	public GUIStyle fontTextStyle;
	bool pressedBrake=true;
	public bool startRace;
	public void Start () {
		speedFactor=1;
		pressedBrake=true;
		assignCenterOfMassToSelectedCar ();
		checkPointsArray = GameObject.FindGameObjectsWithTag ("checkPoints");
		checkPointsArray =SortingGO_Script.SortArray(checkPointsArray);
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage ("setGamePlayBGMusic");
		carFollowSoundGO = GameObject.Find ("StartUpController");
		cameraCounter = 1;	


		
		// The race starts on the main camera. cameraCounter 1 makes the next press switch to the
		// front camera.
		GameObject.Find ("FrontCamera").camera.enabled = false;	
	}
	public void OnCollisionEnter(Collision collision){	
		// offRoad is true after touching "roads" and false after touching a road collider. Update
		// gives drag 0 when true and 0.4 when false.
		if (collision.gameObject.tag == "roads") {
			print ("1. Onroad");
			offRoad=true;
		} 
			if (collision.gameObject.tag == "roadCollidersouter" || collision.gameObject.tag == "roadCollidersInner") {
				print ("2. Offroad");
				offRoad=false;
			} 
	}
	
	public void OnCollisionStay(Collision collision){	
		if (collision.gameObject.tag == "roads") {
			print ("1. Onroad");
			offRoad=true;
		} 
			if (collision.gameObject.tag == "roadCollidersouter" || collision.gameObject.tag == "roadCollidersInner") {
				print ("2. Offroad");
				offRoad=false;
			} 
	}
	
	public void Update () 
	{
		rigidbody.drag =0;

		// Example: wheels at 300 and 340 rpm in gear ratio 4 give (320) * 4 = 1280.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio[CurrentGear];
		
		ShiftGears();


		if(Timer_Script.startRace && (CurrentGear < GearRatio.Length) && (CurrentGear >= 0))
		{
			startRace=true;
			// Example: 600 / ratio 4 = 150, or -150 while reverse is held (speedFactor -1).
			FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*speedFactor;
			FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*speedFactor;
			print (speedFactor);
			// Children 0 and 1 are shown only while the torque is negative, which means reversing.
			if(FrontLeftWheel.motorTorque>=0)
			{
				transform.GetChild(1).active=false;
				transform.GetChild(0).active=false;
			}
			else
			{			
				transform.GetChild(1).active=true;
				transform.GetChild(0).active=true;
			}
		}
		
				if((Application.platform == RuntimePlatform.IPhonePlayer)||(Application.platform == RuntimePlatform.Android))
				{
					// acceleration.x is about -1..1 at normal tilt, giving about ±10 degrees of
					// steering.
					FrontLeftWheel.steerAngle = 10 * Input.acceleration.x;
					FrontRightWheel.steerAngle = 10 * Input.acceleration.x;
				}
				else
				{
					FrontLeftWheel.steerAngle =10*Input.GetAxis("Horizontal");
					FrontRightWheel.steerAngle =10*Input.GetAxis("Horizontal");
				}
		
		
		if(offRoad)
		{
			print ("on");
			rigidbody.drag=0;
		}
		if(!offRoad)	
		{
			print ("Off");
			rigidbody.drag =0.4f;
		}

		// Example: 25 units/s is shown as 30.
		speedoMeter =(int)(rigidbody.velocity.magnitude*1.2f);
		carFollowSoundGO.transform.position =transform.position;
	}
	
	/// <summary>
	/// Above max RPM, picks the lowest gear that keeps left-wheel rpm * ratio under the max. Below
	/// min RPM, picks the highest gear above the min. With no match the gear stays the same.
	/// </summary>
	public void ShiftGears()
	{

		int AppropriateGear;
		
		if (EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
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
	public void OnGUI()
	{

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
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;

		GUI.skin.button.fontSize=30;
		GUI.skin.label.fontSize=40;

		// startRace becomes true only after Update first applies torque, so these hints show until
		// the timer starts the race.
		if (!startRace)
		{
			speedTextStyle.fontSize=45;
			GUI.Label(new Rect(260,520,300,100),"Tilt the device to drive the car",speedTextStyle);
			speedTextStyle.fontSize=45;
			GUI.Label(new Rect(70,380,300,80),"Tap for Brake",speedTextStyle);
			speedTextStyle.fontSize=45;
			GUI.Label(new Rect(640,380,300,80),"Hold to Reverse",speedTextStyle);
		}

		speedTextStyle.fontSize=64;
		if(!disableControls)
		{
			GUI.DrawTexture(new Rect(0,66,originalWidth,179),bgLayertopTexture);
			// Controls the reverse button and speed
			if(GUI.RepeatButton (new Rect (0, 310, originalWidth, 457),string.Empty, reverseButtonStyle))
			{
				if(Timer_Script.startRace)
				{
					if(rigidbody.velocity.magnitude<=20)
						speedFactor=-1;
					else
						rigidbody.drag=4;
				}
			}
			else
				speedFactor=1;

				// camera ADJUSTING
			if (GUI.Button (new Rect (0, 180, 68, 60),string.Empty, cameraButtontStyle))
			{  
				// Cycle: 1 switches to the front camera (2), then back to the main camera at
				// distance 25, height 8 (0), then to distance 40, height 12 (1).
				switch (cameraCounter) {
				case 0:
					CameraSmoothFollow_Script.distance=40;
					CameraSmoothFollow_Script.height=12;
					cameraCounter=1;
					break;
				case 1:
					
					GameObject.Find ("FrontCamera").camera.enabled = true;	
					GameObject.Find ("Main Camera").camera.enabled = false;	
					cameraCounter=2;

					break;
				case 2:

					GameObject.Find ("FrontCamera").camera.enabled = false;	
					GameObject.Find ("Main Camera").camera.enabled = true;
					CameraSmoothFollow_Script.distance=25;
					CameraSmoothFollow_Script.height=8;
					cameraCounter=0;
					break;
				}
			}	

			GUI.Label (new Rect(460,75,100,50),speedoMeter.ToString(),speedTextStyle);
		}

		/* Apply the original matrix.
		 * matrix - Matrix to use for subsequent GUI rendering.
		 * Any further draw calls will apply this matrix when drawing geometry.
		 */
		GUI.matrix=tempMat;
	}
	/// <summary>
	/// Cars 1 to 6 all get the same centre of mass. Any other value leaves the rigidbody's own.
	/// </summary>
	public void assignCenterOfMassToSelectedCar()
	{
		int selectedCar=PlayerPrefs.GetInt ("SelectedPlayerCar");
		
		if (selectedCar == 1)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
		else if (selectedCar == 2)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
		else if (selectedCar == 3)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
		else if (selectedCar == 4)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
		else if (selectedCar == 5)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
		else if (selectedCar == 6)
		{
			rigidbody.centerOfMass=new Vector3(0.03f,0,0);
		}
	}
}
