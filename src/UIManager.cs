/*
 * Scores a round and runs the death screen, ads and Play Games reporting. Start loads the high
 * score for MenuHighScore.Mode and schedules scoreUpdate, which adds points only while gameOver is
 * false. GameOver stops scoring, plays the crash sound, advances the ad counter, and saves and
 * reports a new record. HeartPressed, HandleAdResult and OneMoreLife let the player resume with
 * the same score.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {
	public static UIManager uim;
	public CrashSound crashSound;
	public int oneMoreLife;
	GameObject Trophy;
	GameObject whitesquare;
	GameObject rightarrow;
	GameObject highscoreimage1;
	GameObject highscoreimage2;
	GameObject highScoreTextOnDeath;
	GameObject CurrentScoreTextOnDeath;
	GameObject replayBTN;
	GameObject homeBTN;
	GameObject heart;
	GameObject highScoreGameObject;
	GameObject carHolder;
	GameObject ResumeBTN;
	GameObject ResumeBTNHolder;
	GameObject ResumeBTNText;
	GameObject blueShield;
	public Text scoreText;
	public Text DeathScoreText;
	public Text highScore;
	GameObject NewHighScore;
	/// <summary>
	/// 0 is normal mode and 1 is color mode; any other MenuHighScore.Mode leaves this at 0 and the
	/// high score label unset.
	/// </summary>
	int mode;
	int playAdAfterThreeReplays;

	int score;
	bool gameOver;
	// Use this for initialization
	void Start () {
		uim = this;

		gameOver = false;
		score = 0;
		// The first tick comes one second after Start, then one every 0.4 seconds; the schedule
		// keeps running through game over.
		InvokeRepeating ("scoreUpdate", 1f, 0.4f);
		if (MenuHighScore.Mode == 0) {
			mode = 0;
			highScore.text = PlayerPrefs.GetInt ("HighScore", 0).ToString ();
		} else if (MenuHighScore.Mode == 1) {
			mode = 1;
			highScore.text = PlayerPrefs.GetInt ("ColorHighScore", 0).ToString ();
		}
		ResumeBTNHolder = GameObject.Find ("ResumeBTNHolder");

	}
	
	// Update is called once per frame
	void Update () {
		scoreText.text = score.ToString ();   
		DeathScoreText.text = score.ToString(); 
	}

	void scoreUpdate()

	{if (!gameOver) {
			// The int overload excludes 4, so each tick adds 1, 2 or 3, about 5 points per second
			// on average.
			score =  score + UnityEngine.Random.Range (1,4);
		
		}

	}
	public void GameOver()
	{

		gameOver = true;
		crashSound.crashSound.Play ();
	
	// A RemoveAds value of 2 means ads are removed; any other value, including an unset key, keeps
	// them on.
	if (PlayerPrefs.GetInt ("RemoveAds", 0) != 2)
	{
			// playAd steps 0 to 1 to 2 and back to 0, so the video comes on every third game over;
			// the counter resets even when no ad is ready.
			if (PlayerPrefs.GetInt("playAd") == 2)
			{
				// if three games played only then play ad
				if (Advertisement.IsReady())
				{
					Advertisement.Show("video", new ShowOptions());
				}
				// reset to 0 for playing ad after 3 games replayed
				PlayerPrefs.SetInt("playAd", 0);
			}
			
			// increment to replay by 2
			else if (PlayerPrefs.GetInt("playAd") == 1)
			{
				PlayerPrefs.SetInt("playAd", 2);
			}
			
			// increment to replay ad after 1 game over
			else if (PlayerPrefs.GetInt("playAd") == 0)
			{
				PlayerPrefs.SetInt("playAd", 1);
			}
		}

	// Above 9999 the normal mode record is reset to 0 whatever the mode, and no new record is
	// saved.
	if (score > 9999) {
			PlayerPrefs.SetInt ("HighScore", 0);
		} else if (mode == 0) {
				if (score > PlayerPrefs.GetInt ("HighScore", 0)) {
						PlayerPrefs.SetInt ("HighScore", score);
						NewHighScore = GameObject.Find ("NewHighScore");
						NewHighScore.SetActiveRecursively (true);
						highScore.text = score.ToString ();
						Social.ReportScore (score, GPGSIds.leaderboard_normal_mode_high_scores, success => {
						});
				}
		} else if (mode == 1) {
				if (score > PlayerPrefs.GetInt ("ColorHighScore", 0)) {
						PlayerPrefs.SetInt ("ColorHighScore", score);
						NewHighScore = GameObject.Find ("NewHighScore");
						NewHighScore.SetActiveRecursively (true);
						highScore.text = score.ToString ();
						Social.ReportScore (score, GPGSIds.leaderboard_color_mode_high_scores, success => {
						});
				}
		}
}
	void FixedUpdate(){
		// Runs each physics step, so every reached threshold is unlocked again on each step; at
		// 750 points the 200, 500 and 700 calls repeat.
		if (score >= 200) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_200);
		}
		if (score >= 500) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_500);
		}
		if (score >= 700) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_700);
		}
		if (score >= 1000) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_1000);
		}
		if (score >= 1200) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_1200);
		}
		if (score >= 1500) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_1500);
		}
		if (score >= 1800) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_1800);
		}
		if (score >= 2100) {
			PlayGameScript.UnlockAchievement (GPGSIds.achievement_score_2100);
		}
	}
	public void Replay(){
		SceneManager.LoadScene ("NormalMode");
	}
	public void ReplayColor()
	{
		SceneManager.LoadScene ("ColorMode");
	
	}

	/// <summary>
	/// With ads on, a ready rewarded video plays and HandleAdResult decides on the resume button,
	/// while no ready video ends the call here. With ads removed, the button shows at once. The
	/// death screen is then hidden.
	/// </summary>
	public void HeartPressed()
	{
		oneMoreLife++;

		if (PlayerPrefs.GetInt ("RemoveAds", 0) != 2) {
			// if Unity video is available showing ad
			if (Advertisement.IsReady ()) {
				var options = new ShowOptions { resultCallback = HandleAdResult };
				Advertisement.Show ("rewardedVideo", options);
			} else {
				// No video ready: the death screen stays, so the player can try again or leave.
				return;
			}
		}
		//    if removed ads then direct show the one more life button
		if (PlayerPrefs.GetInt ("RemoveAds", 0) == 2) {
			ResumeBTNHolder.SetActiveRecursively (true);
		}
		Trophy = GameObject.Find ("Trophy");
		whitesquare = GameObject.Find ("whitesquare");
		rightarrow = GameObject.Find ("right_arrow");
		highScoreGameObject = GameObject.Find ("NewHighScore");
		highScoreGameObject.SetActiveRecursively (true);
		highscoreimage1 = GameObject.Find ("High_score");
		highscoreimage2 = GameObject.Find ("High_score1");
		highScoreTextOnDeath = GameObject.Find ("HighScore");
		CurrentScoreTextOnDeath = GameObject.Find ("CurrentScore");
		replayBTN = GameObject.Find ("ReplayBTN");
		homeBTN = GameObject.Find ("HomeBTN");
		
		heart = GameObject.Find ("OneMoreLifeHeart");
		
		Trophy.SetActive (false);
		whitesquare.SetActive (false);
		rightarrow.SetActive (false);
		highscoreimage1.SetActive (false);
		highscoreimage2.SetActive (false);
		highScoreTextOnDeath.SetActive (false);
		CurrentScoreTextOnDeath.SetActive (false);
		replayBTN.SetActive (false);
		homeBTN.SetActive (false);
		
		heart.SetActive (false);
		
		
	}
	
	/// <summary>
	/// Hides the resume controls and reactivates CarHolder with its children, and hides BlueShield
	/// in normal mode. Clearing gameOver lets scoreUpdate keep adding to the kept score.
	/// </summary>
	public void OneMoreLife()
	{
		
		ResumeBTN = GameObject.Find ("ResumeBTN");
		ResumeBTNText = GameObject.Find ("ResumeText");
		
		ResumeBTN.SetActive (false);
		ResumeBTNText.SetActive (false);
		carHolder = GameObject.Find ("CarHolder");
		carHolder.SetActiveRecursively (true);
		//for normal mode
		if (mode == 0) {
			blueShield = GameObject.Find ("BlueShield");
			blueShield.SetActive (false);
			
		}
		
		gameOver = false;
	}
	
	/// <summary>
	/// The ad is started and the menu is loaded in the same call, without waiting for the ad to
	/// end.
	/// </summary>
	public void homeButton(){

		if (PlayerPrefs.GetInt ("RemoveAds", 0) != 2) {
		// show ad
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("video", new ShowOptions ());
		}
	}

		SceneManager.LoadScene ("MenuScene");
	}
	// implements result function
	private void HandleAdResult(ShowResult result)
	{
		// Only a finished video reveals the resume button; Skipped and Failed just log.
		switch (result)
		{
		case ShowResult.Finished:
			ResumeBTNHolder.SetActiveRecursively (true);
			break;
			
		// skipped
		case ShowResult.Skipped:
			Debug.Log("skipped");
			break;
			
		// failed
		case ShowResult.Failed:
			Debug.Log("failed");
			break;
		}
	}
}
