using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from the start-up scene, with the engine's
/// state and PlayerPrefs reset. Points are in screen pixels of the 1024x768 layout.
/// </summary>
public class GameTests {

	/// <summary>
	/// Debug.Log writes to standard error, and Host.Call logs any exception a callback throws, so
	/// redirecting it here lets tests assert that no "Exception" was logged.
	/// </summary>
	readonly StringWriter log = new StringWriter ();
	readonly StartUpSoundController_Script startUp;

	public GameTests () {
		// Must come before Scenes.StartUp: Reset clears levelLoaded, and StartUp adds Build to it
		// again. Without Reset, an earlier test's handler would still be attached and would build
		// each scene a second time.
		Host.Reset ();
		Console.SetError (log);
		// These statics are outside Host.Reset, so a test that pauses, freezes the garage car,
		// moves the camera or counts ads would otherwise leak into the next test.
		PlayerCar_Script.disableControls = false;
		GarageCar_Script.freezeCar = false;
		CameraSmoothFollow_Script.distance = 25;
		CameraSmoothFollow_Script.height = 8;
		AdmobMIRETRA_Interstitial.requested = AdmobMIRETRA_Interstitial.shown = 0;
		Scenes.StartUp ();
		startUp = GameObject.Find ("StartUpController").GetComponent<StartUpSoundController_Script> ();
	}

	/// <summary>
	/// Press and Release wrap exactly one frame. Host clears pressed at the end of the frame, so a
	/// Button fires only here, and releasing stops a RepeatButton from also seeing a hold in later
	/// frames.
	/// </summary>
	static void Click (float x, float y) {
		Host.Press (x, y);
		Host.RunFrame ();
		Host.Release ();
	}

	/// <summary>
	/// The first frame runs the start-up scripts, which load mainMenuScene at that frame's end. The
	/// next frame loads loadingScene, and levelLoaded builds the race. The loop then waits out the
	/// countdown: 3 s at 0.05 s a frame is about 60 frames.
	/// </summary>
	static void StartRace () {
		Host.RunFrame ();
		Application.LoadLevel ("loadingScene");
		Host.RunFrame ();
		do Host.RunFrame (); while (!Timer_Script.startRace);
	}

	/// <summary>
	/// The player's pace is 20 gates a second, so a 0.05 s step passes one gate per frame. The 217
	/// gates (line, 107, line, 107, line) take about 217 frames, well under the 1000-frame cap. The
	/// loop ends once the third crossing loads another level.
	/// </summary>
	static void PlayRace () {
		Host.RunFrame ();
		for (int frame = 0; Application.loadedLevelName == "loadingScene" && frame < 1000; frame++) {
			Scenes.Drive (0.05f);
			Host.RunFrame ();
		}
	}

	/// <summary>
	/// Car 0 reads p_checkPoint and car 3 reads e3_checkPoint.
	/// </summary>
	static int Progress (int car) {
		return (int)typeof (StartUpSoundController_Script).GetField (car == 0 ? "p_checkPoint" : "e" + car + "_checkPoint").GetValue (null);
	}

	/// <summary>
	/// Checkpoint objects are named 1 to 107 and stored at index number minus one.
	/// </summary>
	static GameObject CheckPoint (int number) {
		return Scenes.checkPoints[number - 1];
	}

	[Fact]
	public void StartUpAsksForAnAdStartsTheMenuMusicAndLoadsTheMainMenu () {
		PlayerPrefs.SetFloat ("soundVolume", 0.3f);
		Host.RunFrame ();
		Assert.Equal (1, AdmobMIRETRA_Interstitial.requested);
		Assert.Equal (1, StartUpSoundController_Script.player_flag);
		Assert.True (startUp.bgMusic.loop && startUp.bgMusic.isPlaying);
		Assert.Same (startUp.bgMusic_MenuClip, startUp.bgMusic.clip);
		Assert.Equal (0.3f, startUp.bgMusic.volume);
		Assert.Equal (1f, StartUpSoundController_Script.buttonSound.volume);
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("StartUpController"));
	}

	[Theory]
	[InlineData ("soundVolume", "soundVolumeInc", "soundVolumeDec")]
	[InlineData ("FXVolume", "FXVolumeInc", "FXVolumeDec")]
	public void VolumeStepsAreSavedAndKeptWithinZeroToOne (string key, string increase, string decrease) {
		Host.RunFrame ();
		startUp.SendMessage (decrease);
		Assert.Equal (0.9f, PlayerPrefs.GetFloat (key), 3);
		for (int i = 0; i < 12; i++)
			startUp.SendMessage (decrease);
		Assert.Equal (0f, PlayerPrefs.GetFloat (key));
		for (int i = 0; i < 12; i++)
			startUp.SendMessage (increase);
		Assert.Equal (1f, PlayerPrefs.GetFloat (key));
	}

	[Fact]
	public void RaceMusicPlaysFromTheStartButtonsClickAndMenuMusicReturnsAtTheFinish () {
		StartRace ();
		Assert.Same (startUp.bgMusic_GamePlayClip, startUp.bgMusic.clip);
		Assert.True (startUp.bgMusic.isPlaying);
		Click (988, 277);
		Assert.Equal (1, StartUpSoundController_Script.buttonSound.oneShots);
		Click (146, 639);
		PlayRace ();
		Assert.Same (startUp.bgMusic_MenuClip, startUp.bgMusic.clip);
	}

	[Fact]
	public void CheckpointsRecordEachCarsProgressAcrossThe107Wrap () {
		StartRace ();
		// The loop covers all six cars, so both p_checkPoint and e1 to e5 are checked. Passing
		// checkpoint 2 first counts nothing. Crossing from 107 to checkpoint 1 carries the count
		// on, to 108, instead of going back to 1.
		for (int car = 0; car < 6; car++) {
			Scenes.Pass (car, CheckPoint (2));
			Assert.Equal (0, Progress (car));
			Scenes.Pass (car, CheckPoint (1));
			Assert.Equal (1, Progress (car));
			Scenes.Pass (car, CheckPoint (40));
			Assert.Equal (41, Progress (car));
			Scenes.Pass (car, CheckPoint (107));
			Scenes.Pass (car, CheckPoint (1));
			Assert.Equal (108, Progress (car));
			Scenes.Pass (car, CheckPoint (5));
			Assert.Equal (112, Progress (car));
		}
	}

	[Fact]
	public void AFinishedRivalsProgressIsFrozenAndItsTimeRecorded () {
		StartRace ();
		// Only the player's finish ends the race, so five finished rivals leave the level at
		// loadingScene.
		for (int car = 1; car < 6; car++) {
			Scenes.Pass (car, CheckPoint (1));
			for (int crossing = 0; crossing < 3; crossing++)
				Scenes.Pass (car, Scenes.finishLine);
			Scenes.Pass (car, CheckPoint (5));
			Assert.Equal (1, Progress (car));
			Assert.Equal (Timer_Script.timer, (float)typeof (Timer_Script).GetField ("enemy" + car + "_Timer").GetValue (null));
		}
		Assert.Equal ("loadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void SortArrayOrdersCheckpointsByNumber () {
		// Numeric order is needed here: as strings, "10" and "107" would sort before "2".
		GameObject[] sorted = SortingGO_Script.SortArray (new[] { "10", "2", "107", "1" }.Select (n => new GameObject (n)).ToArray ());
		Assert.Equal (new[] { "1", "2", "10", "107" }, sorted.Select (o => o.name));
	}

	[Fact]
	public void ThePlayersThirdCrossingFinishesTheRace () {
		StartRace ();
		Scenes.Pass (0, Scenes.finishLine);
		Scenes.Pass (0, Scenes.finishLine);
		Host.RunFrame ();
		Assert.Equal ("loadingScene", Application.loadedLevelName);
		Scenes.Pass (0, Scenes.finishLine);
		Host.RunFrame ();
		Assert.Equal ("gameOverScene", Application.loadedLevelName);
		Assert.True (Timer_Script.player_Timer > 0);
		Assert.Equal (1, PlayerPrefs.GetInt ("gameOver1"));
	}

	[Fact]
	public void ResultsRankFinishersByTimeThenUnfinishedRivalsByProgress () {
		PlayerPrefs.SetInt ("LevelNumer", 1);
		StartRace ();
		// This frame moves the clock above 0 before rival 2 finishes. addTimer treats a time of 0
		// as unfinished.
		Host.RunFrame ();
		for (int crossing = 0; crossing < 3; crossing++)
			Scenes.Pass (2, Scenes.finishLine);
		// Another frame, so the player finishes with a later time than rival 2 and ranks second.
		Host.RunFrame ();
		// Player and rival 5 reach checkpoints 60 and 40, rival 3 reaches 1, and rivals 1 and 4
		// stay at 0. addTimer ranks unfinished rivals behind the player by how far they trail.
		// Rivals 1 and 4 get the same time, so rival 4, added later, is moved on by a hundredth
		// and comes last.
		foreach (int[] pass in new[] { new[] { 0, 1 }, new[] { 0, 60 }, new[] { 5, 1 }, new[] { 5, 40 }, new[] { 3, 1 } })
			Scenes.Pass (pass[0], CheckPoint (pass[1]));
		for (int crossing = 0; crossing < 3; crossing++)
			Scenes.Pass (0, Scenes.finishLine);
		// The first frame loads gameOverScene at its end; the second draws the results. The last
		// frame's labels are then six times in ascending order followed by six names.
		Host.RunFrame ();
		Host.RunFrame ();
		Assert.Equal (new[] { "Rival 2", "You", "Rival 5", "Rival 3", "Rival 1", "Rival 4" }, Host.labels.Skip (6));
		Assert.Equal (Host.labels.Take (6).OrderBy (t => t), Host.labels.Take (6));
		Assert.Equal (2, PlayerPrefs.GetInt ("PlayerRank"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockedLevel2"));
		Click (845, 677);
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	[Fact]
	public void RestartAfterAFinishRacesFromLapZeroAndShowsAnAdEverySecondRace () {
		StartRace ();
		PlayRace ();
		Assert.Equal (0, AdmobMIRETRA_Interstitial.shown);
		// The results screen's restart button; the following frame runs the new race's Start,
		// which sets lap counts and progress back to 0.
		Click (175, 677);
		Assert.Equal ("loadingScene", Application.loadedLevelName);
		Host.RunFrame ();
		Assert.Equal (0, carsController_Script.player_lapCount);
		for (int car = 0; car < 6; car++) {
			Scenes.Pass (car, CheckPoint (1));
			Assert.Equal (1, Progress (car));
		}
		PlayRace ();
		Host.RunFrame ();
		Assert.Equal (1, AdmobMIRETRA_Interstitial.shown);
		Assert.Equal (0, PlayerPrefs.GetInt ("gameOver1"));
		Assert.Contains ("You", Host.labels);
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	public void AWinInLevelsOneToThreeUnlocksTheNextLevelAndSaysSoOnce (int level) {
		PlayerPrefs.SetInt ("LevelNumer", level);
		StartRace ();
		for (int race = 0; race < 2; race++) {
			for (int crossing = 0; crossing < 3; crossing++)
				Scenes.Pass (0, Scenes.finishLine);
			Host.RunFrame ();
			Host.RunFrame ();
			Assert.Equal (1, PlayerPrefs.GetInt ("PlayerRank"));
			Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel" + (level + 1)));
			// The unlock message is expected only after the first win; a second win at the same
			// level leaves the level unlocked but does not show it again.
			Assert.Equal (race == 0, Host.labels.Contains ("Level " + (level + 1) + " Unlocked"));
			Click (175, 677);
			// Lets the restarted race's scripts start before the next crossings are sent.
			Host.RunFrame ();
		}
	}

	[Fact]
	public void PauseStopsTheRaceAndShowsOneAdPerPause () {
		StartRace ();
		Click (988, 277);
		// One more frame before reading the clock. The next frame must not move it, because
		// timeScale 0 makes Time.deltaTime 0.
		Host.RunFrame ();
		float timer = Timer_Script.timer;
		Host.RunFrame ();
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (timer, Timer_Script.timer);
		Assert.True (PlayerCar_Script.disableControls);
		Assert.Equal (1, AdmobMIRETRA_Interstitial.shown);
		Click (146, 639);
		Assert.Equal (1, Time.timeScale);
		Assert.False (PlayerCar_Script.disableControls);
		Click (988, 277);
		Host.RunFrame ();
		Assert.Equal (2, AdmobMIRETRA_Interstitial.shown);
	}

	[Fact]
	public void PauseRestartMakesANewAdObjectAndMainMenuLeavesTheRace () {
		StartRace ();
		Click (988, 277);
		Click (512, 639);
		Assert.Equal ("loadingScene", Application.loadedLevelName);
		Host.RunFrame ();
		// The start-up ad object is named "intersiional", so finding this name shows a new ad
		// object was made on restart.
		Assert.NotNull (GameObject.Find ("AdmobMIRETRA_Interstitial"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gameRestarted"));
		Click (988, 277);
		Click (878, 639);
		Assert.Equal ("mainMenuScene", Application.loadedLevelName);
		Assert.True (MainMenuController_Script.isFromGamePlay);
		Assert.Equal (1, Time.timeScale);
		Assert.False (PlayerCar_Script.disableControls);
	}

	[Fact]
	public void TheEngineSoundPlaysAtTheFXVolumeAndIsMutedWhilePaused () {
		PlayerPrefs.SetFloat ("FXVolume", 0.5f);
		StartRace ();
		// SoundController_Script copies the button sound's volume into EVolume at Start. So 0.5
		// here shows that the button sound also follows the FXVolume preference.
		AudioSource engine = Scenes.cars[0].GetComponent<SoundController_Script> ().engineSound;
		Assert.True (engine.loop && engine.isPlaying);
		Assert.Equal (0.5f, engine.volume);
		Click (988, 277);
		// A frame is needed after each click, because Update copies EVolume into the source only
		// once per frame.
		Host.RunFrame ();
		Assert.Equal (0f, engine.volume);
		Click (146, 639);
		Host.RunFrame ();
		Assert.Equal (0.5f, engine.volume);
	}

	[Fact]
	public void DrivingAppliesTorqueOnlyOnceTheRaceHasStarted () {
		Host.RunFrame ();
		Application.LoadLevel ("loadingScene");
		Host.RunFrame ();
		Host.RunFrame ();
		PlayerCar_Script car = Scenes.player;
		Assert.Equal (0, car.FrontLeftWheel.motorTorque);
		Assert.Contains ("Tilt the device to drive the car", Host.labels);
		do Host.RunFrame (); while (!Timer_Script.startRace);
		car.rigidbody.velocity = new Vector3 (0, 0, 25);
		car.transform.position = new Vector3 (3, 0, 7);
		Host.RunFrame ();
		Assert.Equal (150, car.FrontLeftWheel.motorTorque);
		Assert.Equal (30, car.speedoMeter);
		Assert.Equal (car.transform.position, GameObject.Find ("StartUpController").transform.position);
		Assert.DoesNotContain ("Tilt the device to drive the car", Host.labels);
	}

	[Fact]
	public void GearsShiftUpAboveMaxRpmAndDownBelowMinRpm () {
		StartRace ();
		PlayerCar_Script car = Scenes.player;
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 800;
		Host.RunFrame ();
		Assert.Equal (1, car.CurrentGear);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 2500;
		Host.RunFrame ();
		Assert.Equal (4, car.CurrentGear);
		Assert.Equal (600, car.FrontLeftWheel.motorTorque);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 300;
		Host.RunFrame ();
		Assert.Equal (0, car.CurrentGear);
	}

	[Fact]
	public void HoldingReversesAtSpeed20OrLessWithReverseLightsElseBrakes () {
		StartRace ();
		PlayerCar_Script car = Scenes.player;
		car.rigidbody.velocity = new Vector3 (0, 0, 30);
		// Press without Release, so a RepeatButton at this point answers in every frame until
		// released. Children 0 and 1 are the left and right reverse lights, in the order BuildRace
		// made them.
		Host.Press (512, 500);
		Host.RunFrame ();
		Assert.Equal (4, car.rigidbody.drag);
		Assert.False (car.transform.GetChild (0).active);
		car.rigidbody.velocity = new Vector3 (0, 0, 20);
		Host.RunFrame ();
		Host.RunFrame ();
		Assert.Equal (-150, car.FrontLeftWheel.motorTorque);
		Assert.True (car.transform.GetChild (0).active && car.transform.GetChild (1).active);
		Host.Release ();
		Host.RunFrame ();
		Host.RunFrame ();
		Assert.False (car.transform.GetChild (1).active);
	}

	[Fact]
	public void DragAndSteeringFollowTheSurfaceAndTheDevice () {
		StartRace ();
		PlayerCar_Script car = Scenes.player;
		Assert.Equal (0.4f, car.rigidbody.drag);
		car.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Road") { tag = "roads" } });
		Host.RunFrame ();
		Assert.Equal (0f, car.rigidbody.drag);
		// On the default LinuxPlayer platform the Horizontal axis steers, giving -10. On Android
		// the tilt steers, and 0.5 gives 5.
		Input.axes["Horizontal"] = -1;
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Host.RunFrame ();
		Assert.Equal (new[] { -10f, -10f }, new[] { car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle });
		Application.platform = RuntimePlatform.Android;
		Host.RunFrame ();
		Assert.Equal (new[] { 5f, 5f }, new[] { car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle });
	}

	[Fact]
	public void TheCameraButtonCyclesCamerasAndTheFollowDistance () {
		StartRace ();
		GameObject mainCamera = GameObject.Find ("Main Camera");
		Click (34, 210);
		Assert.True (GameObject.Find ("FrontCamera").camera.enabled);
		Assert.False (mainCamera.camera.enabled);
		Click (34, 210);
		Assert.True (mainCamera.camera.enabled);
		Click (34, 210);
		Assert.Equal (40, CameraSmoothFollow_Script.distance);
		// The follow moves 3 × 0.05 = 0.15 of the gap each frame. After 100 frames 0.85^100, about
		// 1e-7, of the gap is left. The car faces +z, so the offset settles at 40 behind.
		for (int frame = 0; frame < 100; frame++)
			Host.RunFrame ();
		Vector3 offset = mainCamera.transform.position - Scenes.cars[0].transform.position;
		Assert.Equal (12, offset.y, 2);
		Assert.Equal (-40, offset.z, 2);
	}

	[Fact]
	public void TheRaceClockCountsDownThenRunsAndFormatsTimes () {
		StartRace ();
		Assert.InRange (Timer_Script.timer, 0, 0.05f);
		Host.RunFrame (1);
		Assert.InRange (Timer_Script.timer, 1, 1.05f);
		// 83.456 s is 8345 hundredths: 8345 / 6000 = 1 minute, 83 % 60 = 23 seconds, and 45
		// hundredths.
		Assert.Equal ("01:23:45", Timer_Script.setTimeFormatforDisplay (83.456f));
	}

	[Fact]
	public void TheGarageCarTurnsItsWheelsUnlessFrozen () {
		PlayerPrefs.SetInt ("SelectedPlayerCar", 2);
		Host.RunFrame ();
		GarageCar_Script car = GameObject.Find ("GarageCar").GetComponent<GarageCar_Script> ();
		car.rigidbody.velocity = new Vector3 (0, 0, 50);
		Host.RunFrame ();
		Host.RunFrame ();
		Assert.Equal (-0.038f, car.rigidbody.centerOfMass.x);
		Assert.Equal (0.2f, car.rigidbody.drag);
		Assert.Equal (375, car.FrontLeftWheel.motorTorque);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 800;
		GarageCar_Script.freezeCar = true;
		Host.RunFrame ();
		Host.RunFrame ();
		Assert.Equal (1, car.CurrentGear);
		Assert.Equal (0, car.FrontLeftWheel.motorTorque);
		Assert.Equal (RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
	}

	[Fact]
	public void CreditsBackLoadsTheMainMenuOnAnyScreenSize () {
		Host.RunFrame ();
		new GameObject ("Credits").AddComponent<CreditsController_Script1> ();
		string loaded = null;
		// Records the loaded level, since the main menu's Build creates a garage car but nothing a
		// test can click.
		Host.levelLoaded += level => loaded = level;
		Screen.width = 2048;
		Screen.height = 1536;
		// This is the 1024x768 layout's (150, 700) doubled. Host.Hit maps the button's rect
		// through GUI.matrix, so it hits only if the script scales its GUI to the screen.
		Click (300, 1400);
		Assert.Equal ("mainMenuScene", loaded);
	}
}
