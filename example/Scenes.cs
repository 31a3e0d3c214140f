using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the objects that each scene would hold, with blank clips and textures
/// for the art, and drives the cars over the track, since nothing physical is simulated.
/// </summary>
public static class Scenes {

	public static readonly float[] gearRatios = { 4, 3, 2, 1.5f, 1 };
	/// <summary>Gates a second: the player's, then rivals 1 to 5.</summary>
	public static readonly float[] paces = { 20, 24, 22, 19, 15, 12 };
	public static GameObject[] cars;
	public static GameObject[] checkPoints;
	public static GameObject finishLine;
	static float[] progress;

	public static PlayerCar_Script player { get { return cars[0].GetComponent<PlayerCar_Script> (); } }

	/// <summary>The start-up scene: the ad object and the start-up controller.</summary>
	public static void StartUp () {
		Host.levelLoaded += Build;
		new GameObject ("intersiional").AddComponent<AdmobMIRETRA_Interstitial> ();
		StartUpSoundController_Script startUp = new GameObject ("StartUpController").AddComponent<StartUpSoundController_Script> ();
		startUp.bgMusic_MenuClip = new AudioClip ();
		startUp.bgMusic_GamePlayClip = new AudioClip ();
		startUp.buttonSound_Clip = new AudioClip ();
	}

	static void Build (string level) {
		Console.WriteLine ("Level loaded: " + level);
		if (level == "mainMenuScene") {
			GameObject garage = Car ("GarageCar", "Untagged");
			GarageCar_Script garageCar = garage.AddComponent<GarageCar_Script> ();
			garageCar.FrontLeftWheel = garage.AddComponent<WheelCollider> ();
			garageCar.FrontRightWheel = garage.AddComponent<WheelCollider> ();
			garageCar.GearRatio = gearRatios;
		}
		if (level == "loadingScene")
			BuildRace ();
		if (level == "gameOverScene")
			new GameObject ("GameOverController").AddComponent<GameOverController_Script> ();
	}

	static void BuildRace () {
		cars = new GameObject[6];
		progress = new float[6];
		cars[0] = Car ("PlayerCar", "playerCar");
		new GameObject ("ReverseLightLeft").transform.SetParent (cars[0].transform);
		new GameObject ("ReverseLightRight").transform.SetParent (cars[0].transform);
		PlayerCar_Script playerCar = cars[0].AddComponent<PlayerCar_Script> ();
		playerCar.FrontLeftWheel = cars[0].AddComponent<WheelCollider> ();
		playerCar.FrontRightWheel = cars[0].AddComponent<WheelCollider> ();
		playerCar.GearRatio = gearRatios;
		playerCar.bgLayertopTexture = new Texture ();
		cars[0].AddComponent<SoundController_Script> ().engineSound_Clip = new AudioClip ();
		for (int i = 1; i < 6; i++)
			cars[i] = Car ("EnemyCar" + i, "enemyCar" + i);

		checkPoints = new GameObject[107];
		for (int i = 0; i < 107; i++) {
			checkPoints[i] = new GameObject ((i + 1).ToString ()) { tag = "checkPoints" };
			checkPoints[i].AddComponent<CheckPointController_Script> ();
		}
		finishLine = new GameObject ("FinishLine");
		finishLine.AddComponent<FinishLineController_Script> ();

		new GameObject ("FrontCamera").AddComponent<Camera> ();
		GameObject mainCamera = new GameObject ("Main Camera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<CameraSmoothFollow_Script> ().target = cars[0].transform;

		GameObject controllers = new GameObject ("RaceControllers");
		controllers.AddComponent<Timer_Script> ();
		controllers.AddComponent<carsController_Script> ();
		controllers.AddComponent<PauseController_Script> ();
	}

	static GameObject Car (string name, string tag) {
		GameObject car = new GameObject (name) { tag = tag };
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		return car;
	}

	/// <summary>
	/// Once the race has started, moves each car at its pace over the gates of the track: the finish
	/// line, checkpoints 1 to 107, the line, 1 to 107 again, and the line. The player's wheels turn
	/// faster as the race goes on.
	/// </summary>
	public static void Drive (float seconds) {
		if (!Timer_Script.startRace)
			return;
		for (int i = 0; i < 6; i++) {
			int passed = (int)progress[i];
			progress[i] += paces[i] * seconds * Time.timeScale;
			for (int gate = passed; gate < Math.Min ((int)progress[i], 217); gate++)
				Pass (i, gate % 108 == 0 ? finishLine : checkPoints[gate % 108 - 1]);
		}
		player.FrontLeftWheel.rpm = player.FrontRightWheel.rpm = Math.Min (1800, 150 * Timer_Script.timer);
		player.rigidbody.velocity = new Vector3 (0, 0, player.FrontLeftWheel.rpm / 40);
		cars[0].transform.position = new Vector3 (0, 0, progress[0] * 10);
	}

	/// <summary>The trigger callback of a gate, called with the car's collider.</summary>
	public static void Pass (int car, GameObject gate) {
		gate.SendMessage ("OnTriggerEnter", cars[car].GetComponent<Collider> ());
	}
}
