/*
 * Runs one level of a wave-based shooter. Update moves to the next wave when the score stored in
 * PlayerPrefs passes a threshold, and it tracks whether a touch is on the fire button. OnGUI draws
 * the HUD, zooms and fires the gun, runs the pause and game-over panels, and computes the wave
 * countdown. The PlayerPrefs keys CurrentScore, BonusScore and WavePoints hold the live score and
 * wave number; after Awake zeroes the two scores, this class only reads them. Each wave start in
 * Update sets waveStartTime, countDownSeconds and pausedSeconds, and OnGUI turns these into the
 * remaining time. Reaching zero ends the game unless the static lastWaveRemTime is positive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System;

public class Game : MonoBehaviour {

	public Texture2D texFire;
	public Texture2D texFireFocus;
	public Texture2D cashBG;
	public Texture2D texCash;
	public Texture2D texBonus;
	public Texture2D texScope;
	public Texture2D pauseBG;
	public Texture2D GameOverBG;
	public Texture2D head;
	/// <summary>
	/// Written in Update from the current touches and read in OnGUI, which shows the pressed
	/// texture and calls Shoot while it is true.
	/// </summary>
	private bool isFireHeld;

	/// <summary>
	/// Public and static, so other scripts can read it. It is set by the pause button or Escape and
	/// cleared by any pause-panel button.
	/// </summary>
	public static bool isPause = false;
	public static bool isGameOver;
	/// <summary>
	/// The wave blocks in Update turn these on and off in a different mix for each wave.
	/// </summary>
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	/// <summary>
	/// Enemies that are restarted when waves 4, 5 and 6 begin. Each one needs Hit_Body and iMove
	/// components and a Collider.
	/// </summary>
	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;

	/// <summary>
	/// Touch hit area for firing, in screen pixels with the origin at the bottom-left, as
	/// Touch.position uses, not in GUI coordinates.
	/// </summary>
	private Rect rectFire;
	
	public GUISkin guiSkin;
	
	private GunHanddle gunHanddle;

	/// <summary>
	/// Index for the enemy-restart loops in Update; it is set to 0 before each loop.
	/// </summary>
	private int loop;

	/// <summary>
	/// Ensures ShowUnityAd is written at most once per scene load when time runs out.
	/// </summary>
	private bool showAdOnce;

	/// <summary>
	/// Length of the current wave in seconds: 45 for wave 1 from Start, then 60, 70, 90, 105 and
	/// 120 for waves 2 to 6.
	/// </summary>
	private float countDownSeconds;
	/// <summary>
	/// Last clock value shown. It is left unchanged while paused.
	/// </summary>
	private int displayMinutes;
	private float displaySeconds;

	/// <summary>
	/// Seconds elapsed in the current wave, excluding no pauses; those are added back through
	/// pausedSeconds.
	/// </summary>
	private float guiTime;
	private float startTime;

	private float restSeconds;
	private float roundedRestSeconds;

	/// <summary>
	/// Time.time when the current wave began; wave 1 uses startTime instead.
	/// </summary>
	private float waveStartTime;

	private float pauseStartTime;
	/// <summary>
	/// Total pause length within the current wave. It is zeroed at each wave start.
	/// </summary>
	private float pausedSeconds;

	/// <summary>
	/// True while this wave's remaining time has not yet been recorded into lastWaveRemTime. It
	/// starts true so wave 1 can record as well.
	/// </summary>
	private bool remTimeSaved = true;
	/// <summary>
	/// A positive value blocks the timeout game over. WaitnResetTime clears it five seconds after
	/// each wave start.
	/// </summary>
	public static int lastWaveRemTime;

	public GameObject SoldierMan;
	public GameObject hideSniper;
	
	private void Awake(){

		// Computed once from the screen size at Awake. On 1920x1080 it gives x 1623, y 216 and a
		// 233-pixel square, which is about 631 to 864 pixels from the top. That roughly covers the
		// fire texture that OnGUI draws from 648 to 918.
		rectFire = new Rect (Screen.width-Screen.height * 0.275f, Screen.height-Screen.height*0.8f, Screen.height*0.216f, Screen.height*0.216f);
		
		// GunHanddle must be on the same GameObject, because OnGUI calls its Zoom and Shoot.
		gunHanddle = GetComponent<GunHanddle> ();

		// These resets make every scene load, including the restart buttons, begin at wave 1 with
		// zero score.
		PlayerPrefs.SetInt ("WavePoints", 1);
		PlayerPrefs.Save ();

		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.Save ();

		PlayerPrefs.SetInt ("BonusScore", 0);
		PlayerPrefs.Save ();

		startTime = Time.time;

		// Only the exact strings enabled and muted change the audio state. A missing key reads as
		// an empty string and leaves AudioListener.pause as it was.
		if (PlayerPrefs.GetString ("Sound") == "enabled") {
			AudioListener.pause = false;
		}
		if (PlayerPrefs.GetString ("Sound") == "muted") {
			AudioListener.pause = true;
		}

		showAdOnce = false;
	}

	void Start () {
		// Static state outlives a scene load, so a new scene clears it here.
		isPause = false;
		isGameOver = false;
		lastWaveRemTime = 0;
		Hit_Body.showNextWave = false;
		Hit_Body.showFinalWave = false;
		Hit_Body.showGameEnd = false;
		Hit_Body.pendingScore = 0;
		loop = 0;
		waveStartTime = 0f;
		pauseStartTime = 0f;
		pausedSeconds = 0f;
		// Wave 1 lasts 45 s, timed from startTime, which Awake sets.
		countDownSeconds = 45f;
	}
	
	/// <summary>
	/// Each wave block reads WavePoints fresh, so the blocks chain within one frame. A score
	/// jumping from 0 to 25 starts wave 2 and then wave 3 in the same Update.
	/// </summary>
	void Update () {

		//first wave begin

		if (PlayerPrefs.GetInt ("CurrentScore") > 5 && PlayerPrefs.GetInt ("WavePoints") == 1) {
			// waveStartTime marks the start of the new wave for the timer in OnGUI. It must be set in the
			// same frame that pausedSeconds is cleared and countDownSeconds is replaced.
			waveStartTime = Time.time;
			// Re-arms the one-time record of remaining time for the new wave.
			remTimeSaved = true;
			// Five seconds from now lastWaveRemTime is zeroed, so a value saved at the end of the
			// previous wave stops holding off game over.
			StartCoroutine (WaitnResetTime ());
			pausedSeconds = 0f;
			countDownSeconds = 60f;
			wavePoint2.SetActive (true);
			wavePoint1.SetActive(false);
			// Raising WavePoints is what keeps this block from running again on the next frame.
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}

		//second wave

		if (PlayerPrefs.GetInt ("CurrentScore") > 20 && PlayerPrefs.GetInt ("WavePoints") == 2) {
			waveStartTime = Time.time;
			remTimeSaved = true;
			StartCoroutine (WaitnResetTime ());
			pausedSeconds = 0f;
			countDownSeconds = 70f;
			// Only wavePoint3 stays active during wave 3.
			wavePoint3.SetActive (true);
			wavePoint2.SetActive(false);
			wavePoint1.SetActive(false);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}

		//third wave

		if (PlayerPrefs.GetInt ("CurrentScore") > 40 && PlayerPrefs.GetInt ("WavePoints") == 3) {
			waveStartTime = Time.time;
			remTimeSaved = true;
			StartCoroutine (WaitnResetTime ());
			pausedSeconds = 0f;
			countDownSeconds = 90f;
			// Wave 4 uses points 1 and 2 plus the enemies in enemyArrayWave4.
			wavePoint1.SetActive(true);
			wavePoint2.SetActive(true);
			wavePoint3.SetActive(false);
			loop = 0;
			while (loop < enemyArrayWave4.Length) {
				// Component.SendMessage reaches every script on the enemy's GameObject that has a
				// method of that name; the named lookup only supplies the object to send through.
				enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
				// The collider is switched back on as part of restarting each enemy.
				enemyArrayWave4[loop].GetComponent<Collider>().enabled = true;
				loop ++;
			}
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}

		//fourth wave

		if (PlayerPrefs.GetInt ("CurrentScore") > 65 && PlayerPrefs.GetInt ("WavePoints") == 4) {
			waveStartTime = Time.time;
			remTimeSaved = true;
			StartCoroutine (WaitnResetTime ());
			pausedSeconds = 0f;
			countDownSeconds = 105f;
			// Wave 5 uses points 1 and 3 plus enemyArrayWave5.
			wavePoint1.SetActive(true);
			wavePoint3.SetActive(true);
			wavePoint2.SetActive(false);
			loop = 0;
			while (loop < enemyArrayWave5.Length) {
				enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave5[loop].GetComponent<Collider>().enabled = true;
				loop ++;
			}
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}

		//fifth wave

		if (PlayerPrefs.GetInt ("CurrentScore") > 95 && PlayerPrefs.GetInt ("WavePoints") == 5) {
			waveStartTime = Time.time;
			remTimeSaved = true;
			StartCoroutine (WaitnResetTime ());
			pausedSeconds = 0f;
			countDownSeconds = 120f;
			// Wave 6 turns on all three points, restarts enemyArrayWave6 and activates SoldierMan.
			// No later block exists, so WavePoints stops at 6.
			wavePoint1.SetActive(true);
			wavePoint2.SetActive(true);
			wavePoint3.SetActive(true);
			loop = 0;
			while (loop < enemyArrayWave6.Length) {
				enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave6[loop].GetComponent<Collider>().enabled = true;
				loop ++;
			}
			SoldierMan.SetActive(true);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}

		// Fire is held while any touch is on the button: the loop stops at the first one found there.
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				
				if (rectFire.Contains (touch.position)) {
					isFireHeld = true;
					break;
				} else {
					// A touch off the button only clears the flag until a later touch in the loop
					// lands on it.
					isFireHeld = false;
				}
			}
		} else {
			isFireHeld = false;
		}
	}
	
	/// <summary>
	/// OnGUI runs once per GUI event, often several times a frame, so the drawing, Shoot and the
	/// timer steps below repeat on each pass.
	/// </summary>
	void OnGUI(){

		GUI.skin = guiSkin;

		// SET FONT SIZES START

		guiSkin.customStyles [1].fontSize = Screen.height / 14;
		guiSkin.customStyles [2].fontSize = Screen.height / 14;
		guiSkin.customStyles [3].fontSize = Screen.height / 14;
		guiSkin.customStyles [16].fontSize = Screen.height / 14;

		// SET FONT SIZES END

		GUI.DrawTexture (new Rect (Screen.width * 0.45f, Screen.height * 0.01f, Screen.width * 0.135f, Screen.height * 0.1f), cashBG);
		// The values come from whole seconds, so 45 remaining shows as 00:45 and 75 shows as
		// 01:15.
		GUI.Label (new Rect (Screen.width * 0.47f, Screen.height * 0.01f, Screen.width * 0.12f, Screen.height * 0.08f),string.Format ("{0:00}:{1:00}",displayMinutes,displaySeconds), guiSkin.customStyles [16]);
		
		GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.15f, Screen.height * 0.265f), cashBG);
		GUI.DrawTexture (new Rect (Screen.width * 0.0175f, Screen.height * 0.025f, Screen.width * 0.05f, Screen.height * 0.075f), texCash);
		GUI.DrawTexture (new Rect (Screen.width * 0.0075f, Screen.height*0.075f, Screen.width* 0.06f, Screen.height * 0.105f ), texBonus);
		GUI.Label (new Rect (Screen.width * 0.075f,Screen.height*0.015f,Screen.width * 0.08f,Screen.height * 0.05f),"" + PlayerPrefs.GetInt("CurrentScore"),guiSkin.customStyles[1]);
		GUI.Label (new Rect (Screen.width * 0.075f,Screen.height*0.105f,Screen.width * 0.08f,Screen.height * 0.05f),"" + PlayerPrefs.GetInt("BonusScore"),guiSkin.customStyles[2]);

		GUI.DrawTexture (new Rect (Screen.width * 0.0175f, Screen.height * 0.175f, Screen.width * 0.04f, Screen.height * 0.075f), head);

		// The progress text appears only when CurrentScore equals one of the listed values for the
		// current wave, in steps of 5. For example, WavePoints 2 with score 15 shows 1/3, while a
		// score of 12 draws no label.
		if (PlayerPrefs.GetInt("WavePoints") == 1 && PlayerPrefs.GetInt ("CurrentScore") == 0) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/2", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 1 && PlayerPrefs.GetInt ("CurrentScore") == 5) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/2", 
			           guiSkin.customStyles [3]);
		}

		if (PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt ("CurrentScore") == 10) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/3", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt ("CurrentScore") == 15) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/3", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 2 && PlayerPrefs.GetInt ("CurrentScore") == 20) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "2/3", 
			           guiSkin.customStyles [3]);
		}

		if (PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt ("CurrentScore") == 25) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/4", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt ("CurrentScore") == 30) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/4", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt ("CurrentScore") == 35) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "2/4", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 3 && PlayerPrefs.GetInt ("CurrentScore") == 40) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "3/4", 
			           guiSkin.customStyles [3]);
		}

		if (PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt ("CurrentScore") == 45) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/5", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt ("CurrentScore") == 50) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/5", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt ("CurrentScore") == 55) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "2/5", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt ("CurrentScore") == 60) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "3/5", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 4 && PlayerPrefs.GetInt ("CurrentScore") == 65) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "4/5", 
			           guiSkin.customStyles [3]);
		}

		if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 70) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/6", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 75) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/6", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 80) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "2/6", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 85) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "3/6", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 90) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "4/6", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 5 && PlayerPrefs.GetInt ("CurrentScore") == 95) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "5/6", 
			           guiSkin.customStyles [3]);
		}

		// Wave 6 counts up to 9 over scores 100 to 140.
		if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 100) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "0/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 105) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "1/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 110) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "2/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 115) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "3/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 120) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "4/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 125) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "5/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 130) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "6/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 135) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "7/9", 
			           guiSkin.customStyles [3]);
		} else if (PlayerPrefs.GetInt("WavePoints") == 6 && PlayerPrefs.GetInt ("CurrentScore") == 140) {
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height * 0.175f, Screen.width * 0.08f, Screen.height * 0.05f), "8/9", 
			           guiSkin.customStyles [3]);
		}
		
		// Stores the pause start; resume later adds the time since then to pausedSeconds. It also
		// sets ShowAdmob to 1.
		if (GUI.Button (new Rect (Screen.width * 0.875f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [15])) {
			isPause = true;
			PlayerPrefs.SetInt("ShowAdmob",1);
			pauseStartTime = Time.time;
		}

		// Scope, fire and Escape respond only during live play.
		if (!isPause && !isGameOver) {

			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.height * 0.15f), texScope, guiSkin.customStyles [0])) {
				// Each press calls Zoom and flips hideSniper between active and inactive.
				gunHanddle.Zoom();
				if (hideSniper.activeSelf) {
					hideSniper.SetActive(false);
				} else {
					hideSniper.SetActive(true);
				}

			}
			if (isFireHeld) {
				GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.25f),texFireFocus);
				// Called on every OnGUI pass while a touch holds the button, not once per frame.
				gunHanddle.Shoot();
			} else {
				GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.25f),texFire);
			}

			// Escape pauses exactly like the pause button, including the ad flag and the pause
			// start time.
			if (Input.GetKeyUp (KeyCode.Escape)) {
				PlayerPrefs.SetInt("ShowAdmob",1);
				isPause = true;
				pauseStartTime = Time.time;
			}
		}

		if (isPause) {
			GUI.DrawTexture (new Rect (Screen.width * 0.00f, Screen.height * 0.00f, Screen.width * 1f, Screen.height * 1f), pauseBG);
			if (GUI.Button (new Rect (Screen.width * 0.425f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [7])) {
				isPause = false;
				// Each pause's length is added to pausedSeconds, so several pauses in one wave add up.
				pausedSeconds = Time.time - pauseStartTime + pausedSeconds;
			}
			if (GUI.Button (new Rect (Screen.width * 0.275f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [8])) {
				isPause = false;
				// Reloading runs Awake and Start again, which zero the scores and wave and clear
				// the statics. This path adds nothing to TotalScore.
				Application.LoadLevel (Application.loadedLevel);
			}

			if (GUI.Button (new Rect (Screen.width * 0.575f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [9])) {
				isPause = false;
				PlayerPrefs.SetInt("ShowAdmob",1);
				// Loads the first scene in the build and sets ShowAdmob on the way out.
				Application.LoadLevel (0);
			}
			
		}

		// The game-over panel covers the screen and shows the round's scores; the total is
		// CurrentScore plus BonusScore.
		if (isGameOver) {
			GUI.DrawTexture (new Rect (Screen.width * 0.00f, Screen.height * 0.00f, Screen.width * 1f, Screen.height * 1f), GameOverBG);
			GUI.Label (new Rect (Screen.width*0.325f,Screen.height*0.35f,Screen.width*0.3f,Screen.height*0.1f),"Current Earning: " + PlayerPrefs.GetInt("CurrentScore"),guiSkin.customStyles[1]);
			GUI.Label (new Rect (Screen.width*0.325f,Screen.height*0.45f,Screen.width*0.3f,Screen.height*0.1f),"Bonus Earning: " + PlayerPrefs.GetInt("BonusScore"),guiSkin.customStyles[2]);
			GUI.Label (new Rect (Screen.width*0.325f,Screen.height*0.55f,Screen.width*0.3f,Screen.height*0.1f),"Total Earnings: " + (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")),guiSkin.customStyles[3]);

			if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [8])) {
				// Both buttons bank the round total into TotalScore and save before leaving,
				// because Awake on the next load zeroes the scores. For example, 40 current and 10
				// bonus add 50.
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")));
				PlayerPrefs.Save();
				isGameOver = false;
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [9])) {
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")));
				PlayerPrefs.Save();
				isGameOver = false;
				PlayerPrefs.SetInt("ShowAdmob",1);
				Application.LoadLevel (0);
			}
		}
		
		//TIMER display logic start here

		if (PlayerPrefs.GetInt ("CurrentScore") < 10 && PlayerPrefs.GetInt ("WavePoints") == 1) {
			guiTime = Time.time - startTime;
		} else if (PlayerPrefs.GetInt ("CurrentScore") > 9 && PlayerPrefs.GetInt ("WavePoints") > 1) {
			guiTime = Time.time - waveStartTime;
		}

		// Remaining time is the wave length minus time since the wave began, plus all paused time.
		// Example: a 60 s wave, 20 s elapsed and 5 s paused gives 45 s left. pausedSeconds is zeroed at
		// each wave start, so pauses only count toward the wave they happened in.
		restSeconds = countDownSeconds - guiTime + pausedSeconds;
		// Rounds up, so 44.2 becomes 45, and any value from just above -1 up to 0 becomes 0. That
		// is the only result the game-over branch below accepts.
		roundedRestSeconds = Mathf.CeilToInt (restSeconds);

		// While paused, restSeconds keeps falling because pausedSeconds is added only on resume.
		// The isPause checks stop that raw value from being shown or from ending the game.
		if (roundedRestSeconds > 0 && !isPause) {
			displaySeconds = (roundedRestSeconds % 60);
			displayMinutes = (int)(roundedRestSeconds / 60);
		} else if (roundedRestSeconds == 0 && !isPause && lastWaveRemTime <= 0) {
			if (!showAdOnce) {
				PlayerPrefs.SetInt ("ShowUnityAd",1);
				showAdOnce = true;
			}
			isGameOver = true;
			displaySeconds = 0;
			displayMinutes = 0;
		}

		//TIMER display logic end here

		if (remTimeSaved) {
			// Once a Hit_Body flag is raised, the rounded remaining time is stored a single time
			// per wave, because remTimeSaved is cleared here and set again only at a wave start.
			if (Hit_Body.showNextWave || Hit_Body.showFinalWave || Hit_Body.showGameEnd) {
				lastWaveRemTime = (int)roundedRestSeconds;
				remTimeSaved = false;
			}
		}

	}

	/// <summary>
	/// Started at every wave start. WaitForSeconds uses scaled time, and if waves start less than 5
	/// s apart, each running copy still zeroes lastWaveRemTime when it finishes.
	/// </summary>
	private IEnumerator WaitnResetTime () {
		yield return new WaitForSeconds (5f);
		lastWaveRemTime = 0;
	}
}
