/*
 * Drives the game through Program.Menu and Program.Step, as the example host does, and checks
 * UIManager's texts, PlayerPrefs, Debug.log and Social.reported. The stubs hold prefs, log and
 * reports in statics, so the constructor clears them before each test. Time moves only in whole
 * 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The game's state is static, so the tests sit in one class and run one after another.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every one and the ad
	/// stub returns to a ready video that finishes.
	/// </summary>
	public GameTests () {
		SceneManager.build = Program.Build;
		PlayerPrefs.DeleteAll ();
		Debug.log.Clear ();
		Social.reported.Clear ();
		Advertisement.result = ShowResult.Finished;
		Advertisement.ready = true;
	}

	// Starts the mode as the menu does, then runs the steps as the example does.
	static UIManager Play (int mode, params string[] steps) {
		Program.Menu (mode);
		// One frame applies the pending scene load and runs the scripts' Start before any step.
		Engine.Run (0.02f);
		foreach (var step in steps)
			Program.Step (step);
		return UIManager.uim;
	}
	static int Score () => int.Parse (UIManager.uim.scoreText.text);
	static bool Shown (string name) => GameObject.Find (name) != null;
	static int Count (string line) => Debug.log.Count (l => l == line);

	[Fact]
	public void SplashLoadsTheMenuAfterSevenSeconds () {
		SceneManager.LoadScene ("SplashScreen");
		Engine.Run (6.9f);
		Assert.Equal ("SplashScreen", SceneManager.loaded);
		// 6.9 s rounds to 345 frames and 0.2 s to 10 more, so the check falls at 7.1 s, just past
		// seven seconds.
		Engine.Run (0.2f);
		Assert.Equal ("MenuScene", SceneManager.loaded);
	}

	[Fact]
	public void StartShowsTheModesStoredBest () {
		PlayerPrefs.SetInt ("HighScore", 50);
		PlayerPrefs.SetInt ("ColorHighScore", 70);
		Assert.Equal ("50", Play (0).highScore.text);
		Assert.Equal ("70", Play (1).highScore.text);
		Assert.Null (Play (2).highScore.text);
	}

	[Fact]
	public void ScoreGrowsByOneToThreeEachTickFromOneSecond () {
		// 0.9 s is 45 frames, short of the first tick at one second, so the score still reads 0.
		var ui = Play (0, "0.9");
		Assert.Equal ("0", ui.scoreText.text);
		Program.Step ("4");
		Assert.InRange (Score (), 10, 30);
		Assert.Equal (ui.scoreText.text, ui.DeathScoreText.text);
	}

	[Fact]
	public void GameOverStopsScoringAndSavesAndReportsANewBest () {
		var ui = Play (0, "3", "GameOver");
		var score = Score ();
		Program.Step ("2");
		Assert.Equal (score, Score ());
		Assert.Equal (1, Count ("sound: CrashSound"));
		Assert.Equal (score, PlayerPrefs.GetInt ("HighScore"));
		Assert.Equal (ui.scoreText.text, ui.highScore.text);
		Assert.True (Shown ("NewHighScoreText"));
		Assert.Contains (GPGSIds.leaderboard_normal_mode_high_scores + " " + score, Social.reported);
	}

	[Fact]
	public void GameOverKeepsEachModesBestApart () {
		PlayerPrefs.SetInt ("HighScore", 5000);
		Play (1, "3", "GameOver");
		Assert.Equal (Score (), PlayerPrefs.GetInt ("ColorHighScore"));
		Assert.Contains (GPGSIds.leaderboard_color_mode_high_scores + " " + Score (), Social.reported);
		// Not a new best: nothing changes.
		Social.reported.Clear ();
		Play (0, "3", "GameOver");
		Assert.Equal (5000, PlayerPrefs.GetInt ("HighScore"));
		Assert.False (Shown ("NewHighScoreText"));
		Assert.Empty (Social.reported);
		// Over 9999: HighScore goes to 0.
		Play (0);
		// Hundred-second steps until the score passes 9999; that game over then stores 0.
		while (Score () <= 9999)
			Program.Step ("100");
		Program.Step ("GameOver");
		Assert.Equal (0, PlayerPrefs.GetInt ("HighScore"));
	}

	[Fact]
	public void EveryThirdGameOverAndEveryTripHomeShowsAVideo () {
		Play (0, "GameOver", "GameOver");
		Assert.Equal (0, Count ("ad: video"));
		Play (0, "GameOver", "homeButton");
		// The third game over overall and the trip home each log one video, so the count runs
		// across scene loads.
		Assert.Equal (2, Count ("ad: video"));
		// RemoveAds at 2 stops further videos: three more game overs and a trip home leave the
		// count at 2.
		PlayerPrefs.SetInt ("RemoveAds", 2);
		Play (0, "GameOver", "GameOver", "GameOver", "homeButton");
		Assert.Equal (2, Count ("ad: video"));
	}

	[Fact]
	public void EachMilestoneReachedIsUnlocked () {
		Play (0);
		while (Score () <= 2100) {
			Program.Step ("10");
			// The part of each achievement field's name from index 18 is parsed as its score
			// threshold; checked every ten seconds, each must be reported exactly when the score
			// has reached it.
			foreach (var id in typeof (GPGSIds).GetFields ().Where (f => f.Name.StartsWith ("achievement")))
				Assert.Equal (Score () >= int.Parse (id.Name[18..]), Social.reported.Contains (id.GetValue (null) + " 100"));
		}
	}

	[Fact]
	public void ButtonsLoadTheirScenes () {
		Play (1, "Replay");
		Assert.Equal ("NormalMode", SceneManager.loaded);
		Play (0, "ReplayColor");
		Assert.Equal ("ColorMode", SceneManager.loaded);
		Play (0, "homeButton");
		Assert.Equal ("MenuScene", SceneManager.loaded);
	}

	[Fact]
	public void HeartShowsResumeOnlyAfterAFinishedVideo () {
		Play (0, "HeartPressed");
		Assert.True (Shown ("ResumeBTN"));
		// Shown relies on GameObject.Find, which only finds objects active in the hierarchy.
		Assert.False (Shown ("Trophy") || Shown ("OneMoreLifeHeart"));
		Advertisement.result = ShowResult.Skipped;
		Play (0, "HeartPressed");
		Assert.False (Shown ("ResumeBTN"));
		Assert.Contains ("skipped", Debug.log);
		// No video ready: the death screen stays.
		Advertisement.ready = false;
		Play (0, "HeartPressed");
		Assert.True (Shown ("ReplayBTN") && Shown ("OneMoreLifeHeart"));
		// Ads removed: the button shows at once, with no video.
		PlayerPrefs.SetInt ("RemoveAds", 2);
		Play (0, "HeartPressed");
		Assert.True (Shown ("ResumeBTN"));
		// Only the first two presses showed a rewarded video: finished, then skipped.
		Assert.Equal (2, Count ("ad: rewardedVideo"));
	}

	[Fact]
	public void ResumeBringsTheCarBackAndScoringGoesOn () {
		Play (0, "3", "GameOver", "HeartPressed");
		GameObject.Find ("Car").SetActive (false);
		var score = Score ();
		Program.Step ("OneMoreLife");
		Assert.False (Shown ("ResumeBTN") || Shown ("ResumeText") || Shown ("BlueShield"));
		Assert.True (Shown ("Car"));
		Program.Step ("2");
		Assert.True (Score () > score);
		Play (1, "GameOver", "HeartPressed", "OneMoreLife");
		Assert.True (Shown ("BlueShield"));
	}

	[Fact]
	public void ShieldSpawnsOnceInEachWindowAwayFromTheLines () {
		Play (0, "19.9");
		Assert.False (Shown ("Shield(Clone)"));
		Program.Step ("25");
		Assert.Equal (2, Count ("instantiated Shield(Clone)"));
		var shield = GameObject.Find ("Shield(Clone)").transform.position;
		Assert.InRange (shield.x, -4.12f, 0.87f);
		Assert.Equal (10, shield.y);
		// A line within the radius holds the next shield back.
		GameObject.Find ("RoadLine").transform.position = new Vector3 (0, 8, 0);
		Program.Step ("20");
		Assert.Equal (2, Count ("instantiated Shield(Clone)"));
	}

	[Fact]
	public void WhiteDetectorLogsHitOnlyWhenTaggedSo () {
		Play (0);
		// Car and detector both start at the origin, overlapping, so the trigger fires on the
		// first frame.
		Assert.Contains ("hit", Debug.log);
		Debug.log.Clear ();
		GameObject.Find ("WhiteDetector").tag = "Road";
		var car = GameObject.Find ("Car").transform;
		// Moving the car out and back ends the touch and starts a new one, so the retagged
		// detector gets a fresh OnTriggerEnter2D.
		car.position = new Vector3 (9, 0, 0);
		Program.Step ("0.02");
		car.position = new Vector3 (0, 0, 0);
		Program.Step ("0.02");
		Assert.DoesNotContain ("hit", Debug.log);
	}
}
