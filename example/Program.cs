using System;
using UnityEngine;

/// <summary>
/// Starts the game from its start-up scene and plays one two-lap race to the results screen. The
/// main menu's scene is not part of these scripts, so the host picks level 1 and car 1 and loads the
/// race as its Play button would.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.StartUp ();
		Host.RunFrame ();
		PlayerPrefs.SetInt ("LevelNumer", 1);
		PlayerPrefs.SetInt ("SelectedPlayerCar", 1);
		Application.LoadLevel ("loadingScene");
		Host.RunFrame ();
		for (int frame = 0; Application.loadedLevelName == "loadingScene" && frame < 2000; frame++) {
			Scenes.Drive (0.05f);
			Host.RunFrame ();
			if (frame % 20 == 0)
				Console.WriteLine ("Gear " + Scenes.player.CurrentGear + ", speedometer " + Scenes.player.speedoMeter);
		}
		Host.RunFrame ();
		string[] labels = Host.labels;
		for (int i = 0; i < labels.Length - 12; i++)
			Console.WriteLine (labels[i]);
		for (int row = 0; row < 6; row++)
			Console.WriteLine ((row + 1) + ". " + labels[labels.Length - 6 + row] + "  " + labels[labels.Length - 12 + row]);
	}
}
