// The example host: builds the scenes in code, runs the frames and presses the buttons.
// Run: dotnet run --project example -- MODE STEP...
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main (string[] args) {
		SceneManager.build = Build;
		SceneManager.LoadScene ("SplashScreen");
		while (SceneManager.loaded != "MenuScene")
			Engine.Run (0.02f);
		Menu (int.Parse (args[0]));
		foreach (var step in args.Skip (1)) {
			Step (step);
			Console.WriteLine ($"scene {SceneManager.loaded}, score {UIManager.uim.scoreText.text}, high score {UIManager.uim.highScore.text}");
		}
	}

	// The menu's part: picks the mode and loads its scene.
	public static void Menu (int mode) {
		MenuHighScore.Mode = mode;
		SceneManager.LoadScene (mode == 1 ? "ColorMode" : "NormalMode");
	}

	// A number plays that many seconds; a name presses that UIManager button within a frame.
	public static void Step (string step) {
		var press = !float.TryParse (step, out var seconds);
		if (press)
			typeof (UIManager).GetMethod (step).Invoke (UIManager.uim, null);
		Engine.Run (press ? 0.02f : seconds);
	}

	// Builds a scene with the objects and names that the scripts look up.
	public static void Build (string scene) {
		if (scene == "SplashScreen")
			new GameObject ("SplashScreen").AddComponent<SplashScreen> ();
		if (scene != "NormalMode" && scene != "ColorMode")
			return;
		var ui = new GameObject ("UIManager").AddComponent<UIManager> ();
		ui.scoreText = new GameObject ("Score").AddComponent<Text> ();
		ui.DeathScoreText = new GameObject ("CurrentScore").AddComponent<Text> ();
		ui.highScore = new GameObject ("HighScore").AddComponent<Text> ();
		ui.crashSound = new GameObject ("CrashSound").AddComponent<CrashSound> ();
		ui.crashSound.crashSound = ui.crashSound.gameObject.AddComponent<AudioSource> ();
		foreach (var name in new[] { "Trophy", "whitesquare", "right_arrow", "High_score", "High_score1", "ReplayBTN", "HomeBTN", "OneMoreLifeHeart", "BlueShield" })
			new GameObject (name);
		new GameObject ("NewHighScoreText", new GameObject ("NewHighScore").transform).SetActive (false);
		var holder = new GameObject ("ResumeBTNHolder").transform;
		new GameObject ("ResumeBTN", holder).SetActive (false);
		new GameObject ("ResumeText", holder).SetActive (false);
		var car = new GameObject ("Car", new GameObject ("CarHolder").transform).AddComponent<Collider2D> ();
		car.radius = 0.5f;
		// The spawner sits up the road; the road line on the lines layer lies out of its radius.
		var spawner = new GameObject ("ShieldSpawner").AddComponent<ShieldSpawner> ();
		spawner.transform.position = new Vector3 (0, 10, 0);
		spawner.Shield = new GameObject ("Shield");
		spawner.lines = 1 << 8;
		new GameObject ("RoadLine") { layer = 8 }.AddComponent<Collider2D> ().transform.position = new Vector3 (3, 0, 0);
		var detector = new GameObject ("WhiteDetector") { tag = "WhiteDetector" }.AddComponent<Collider2D> ();
		detector.isTrigger = true;
		detector.gameObject.AddComponent<WhiteTrigger> ().car = car.gameObject;
	}
}
