/*
 * Handles bullet hits on a soldier's body. Each hit applies damage through Status and counts
 * toward the soldier's hit total: the first hit pauses the soldier and then lets it move again,
 * and the second plays a death clip and starts a delayed 5-point score increment. Wave progress
 * and scores are kept in the PlayerPrefs keys WavePoints, CurrentScore and BonusScore. The static
 * banner flags are shared by every instance, so a banner raised by one soldier's kill is drawn by
 * every instance's OnGUI. Update watches Game.lastWaveRemTime and schedules
 * showOffIncrementedBonus, and on a first hit in waves 2 to 6, partner soldiers found by tag turn
 * toward the player and halt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Instance fields track one soldier's hits and movement state, while the static flags and
/// pendingScore are shared by every instance.
/// </summary>
public class Hit_Body : AS_BulletHiter
{
	/// <summary>
	/// Counts only hits on the three Marine_Troop_* colliders. Reaching 2 kills the soldier and
	/// resets it to 0, and WaitnMove and the wave reactions test it for 1.
	/// </summary>
	public int gotHits = 0;
	public GameObject player;
	/// <summary>
	/// Each gotbonusN latches so that Update schedules the bonus for WavePoints N+1 at most once
	/// per instance.
	/// </summary>
	public bool gotbonus1 = false;
	public bool gotbonus2 = false;
	public bool gotbonus3 = false;
	public bool gotbonus4 = false;
	public bool gotbonus5 = false;
	public bool gotbonus6 = false;
	/// <summary>
	/// Set by WaitnMove after its 2 s pause. While it is true, further hits neither stop the
	/// soldier nor start another WaitnMove, and ResetHits clears it.
	/// </summary>
	public bool isRunning = false;
	/// <summary>
	/// Set true by OnGUI once showGameEnd is up, and never cleared in this class.
	/// </summary>
	public bool isGameEnded = false;
	/// <summary>
	/// Per-instance flag that Update sets and showOffIncrementedBonus clears after 3 s.
	/// </summary>
	public bool showBonusAcheivement = false;
	/// <summary>
	/// Raised and cleared by WaitnIncrementScore, and drawn by every instance's OnGUI.
	/// </summary>
	public static bool showNextWave = false;
	public static bool showFinalWave = false;
	public static bool showGameEnd  = false;
	/// <summary>
	/// Points of kills still in WaitnIncrementScore's wait, so a kill inside another's wait counts
	/// them in its score.
	/// </summary>
	public static int pendingScore = 0;

	/// <summary>
	/// All three banners use the same rect, so when several flags are set at once, a texture drawn
	/// later in OnGUI covers an earlier one.
	/// </summary>
	public Texture2D texNextWavePoint;
	public Texture2D texFinalWavePoint;
	public Texture2D texBonusWavePoint;
	public Texture2D GameOverBG;
	public GUISkin guiSkin;
	/// <summary>
	/// Played at the player's position on each kill, not at the soldier's position.
	/// </summary>
	public AudioClip playPlayerSound;
    


	void Start () {
	
	}

	/// <summary>
	/// Polls every frame. For WavePoints 2 to 7 the required remaining time is 20, 15, 10, 10, 15
	/// and 20. Example: at WavePoints 4 with lastWaveRemTime 12, only the third block matches, so
	/// it shows the banner, schedules the bonus and latches gotbonus3.
	/// </summary>
	void Update ()
	{
		if( Game.lastWaveRemTime >= 20  &&  (PlayerPrefs.GetInt ("WavePoints") == 2)  &&  !gotbonus1)
		{
			showBonusAcheivement = true;
			// The bonus is credited 3 s later, and only if lastWaveRemTime is still above 0 by
			// then.
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus1 = true;
		}
		if( Game.lastWaveRemTime >= 15  &&  (PlayerPrefs.GetInt ("WavePoints") == 3)  &&  !gotbonus2)
		{
			showBonusAcheivement = true;
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus2 = true;
		}
		if( Game.lastWaveRemTime >= 10  &&  (PlayerPrefs.GetInt ("WavePoints") == 4)  &&  !gotbonus3)
		{
			showBonusAcheivement = true;
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus3 = true;
		}
		if( Game.lastWaveRemTime >= 10  &&  (PlayerPrefs.GetInt ("WavePoints") == 5)  &&  !gotbonus4)
		{
			showBonusAcheivement = true;
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus4 = true;
		}
		if( Game.lastWaveRemTime >= 15  &&  (PlayerPrefs.GetInt ("WavePoints") == 6)  &&  !gotbonus5)
		{
			showBonusAcheivement = true;
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus5 = true;
		}
		if( Game.lastWaveRemTime >= 20  &&  (PlayerPrefs.GetInt ("WavePoints") == 7)  &&  !gotbonus6)
		{
			showBonusAcheivement = true;
			this.Invoke ("showOffIncrementedBonus", 3);
			gotbonus6 = true;
		}	
	}
	
	/// <summary>
	/// Damage goes to Status on RootObject, if it has one, before the base handling: 100 points, a
	/// force of 50 to 149 along the bullet's direction, and a third argument of 0 or 1, since
	/// Random.Range with int arguments excludes the maximum.
	/// </summary>
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		if(RootObject.GetComponent<Status>())
		{
			RootObject.GetComponent<Status>().ApplyDamage(100, bullet.transform.forward * Random.Range(50,150), Random.Range(0,2));
		}

		AddAudio(hit.point);

		base.OnHit(hit, bullet);

		// Other collider names still take damage but leave gotHits and movement untouched.
		if (hit.collider.name == "Marine_Troop_gun" || hit.collider.name == "Marine_Troop_rifle" || hit.collider.name == "Marine_Troop_sniper")
		{
			if(hit.collider.name == "Marine_Troop_rifle" || hit.collider.name == "Marine_Troop_sniper")
			{
				// Rifle and sniper soldiers turn toward the player, and the gun soldier does not.
				this.transform.LookAt(player.transform);
			}

			// isRunning only becomes true after WaitnMove's 2 s wait, so a second hit inside that
			// window stops the soldier again and starts another WaitnMove.
			if(isRunning == false)
			{
				GetComponent<iMove>().Stop();
				StartCoroutine(WaitnMove (hit));
			}

			// WaitnMove reads gotHits only after its wait, so it sees this increment and any later
			// one.
			gotHits++;
		}


		// A second hit kills. Disabling the collider stops further raycasts from hitting it,
		// gotHits goes back to 0 and the 5 points are credited after WaitnIncrementScore's 4 s
		// wait.
		if(hit.collider.name == "Marine_Troop_gun" && gotHits == 2)
		{
			GetComponent<iMove>().Stop();
			hit.collider.enabled = false;
			GetComponent<Animation>().Play ("MG_Die_on_belt");
			gotHits = 0;
			StartCoroutine(WaitnIncrementScore());
			AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
		}

		// Same kill sequence as the gun soldier, with this model's death clip.
		if(hit.collider.name == "Marine_Troop_rifle" && gotHits == 2)
		{
			GetComponent<iMove>().Stop();
			hit.collider.enabled = false;
			GetComponent<Animation>().Play ("Daying_on_belt");
			gotHits = 0;
			StartCoroutine(WaitnIncrementScore());
			AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
		}
		
		// Same kill sequence again, for the sniper model.
		if(hit.collider.name == "Marine_Troop_sniper" && gotHits == 2)
		{
			GetComponent<iMove>().Stop();
			hit.collider.enabled = false;
			GetComponent<Animation>().Play ("Dying");
			gotHits = 0;
			StartCoroutine(WaitnIncrementScore());
			AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
		}


	
// For WavePoint2		
		if(PlayerPrefs.GetInt ("WavePoints") == 2 && gotHits == 1 && hit.collider.name == "Marine_Troop_sniper" && hit.collider.tag == "Enemy21" && GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			// Runs on a soldier's first hit in wave 2, because gotHits was already incremented
			// above. The partner tagged Enemy22 turns toward the player and halts, but only while
			// its BoxCollider is still enabled. FindWithTag returns a single object, so only one
			// partner per tag reacts.
			GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 2 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy22" && GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			// Mirror case: a hit on the Enemy22 rifle soldier alerts Enemy21.
			GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
		}


// For WavePoint3
		if(PlayerPrefs.GetInt ("WavePoints") == 3 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy31" && GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			// Wave 3 pairs the two rifle soldiers tagged Enemy31 and Enemy32 in the same way.
			GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 3 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy32" && GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
		}


// For WavePoint4
		if(PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy")
		{
			// In wave 4, a first hit on a rifle soldier tagged Enemy alerts both Enemy21 and
			// Enemy22, and each one's collider is checked separately.
			if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
			}
			if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();
			}
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy21" && GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			// The Enemy21 and Enemy22 pair also alert each other in wave 4.
			GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 4 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy22" && GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
		}


// For WavePoint5
		if(PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy")
		{
			// Wave 5 repeats the wave 4 pattern with Enemy31 and Enemy32.
			if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
			}
			if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
			}
		}

		// Pair reactions for wave 5.
		if(PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy31" && GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 5 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy32" && GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
		}


// For WavePoint6
		if(PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy")
		{
			// In wave 6, a first hit on the soldier tagged Enemy alerts all four tagged partners
			// whose colliders are still enabled.
			if(GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
			}

			if(GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();
			}

			if(GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
			}

			if(GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
			{
				GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
				GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
			}
		}

		// Pair reactions for wave 6, first for Enemy21 and Enemy22, then for Enemy31 and Enemy32.
		if(PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy21" && GameObject.FindWithTag("Enemy22").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy22").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy22").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy22" && GameObject.FindWithTag("Enemy21").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy21").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy21").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy31" && GameObject.FindWithTag("Enemy32").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy32").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy32").gameObject.GetComponent<iMove>().Stop();
		}

		if(PlayerPrefs.GetInt ("WavePoints") == 6 && gotHits == 1 && hit.collider.name == "Marine_Troop_rifle" && hit.collider.tag == "Enemy32" && GameObject.FindWithTag("Enemy31").gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			GameObject.FindWithTag("Enemy31").transform.LookAt(player.transform);
			GameObject.FindWithTag("Enemy31").gameObject.GetComponent<iMove>().Stop();
		}
	}


	/// <summary>
	/// Shows idle for 2 s, then resumes movement only if the soldier still has exactly one hit. A
	/// kill during the wait resets gotHits to 0, so a dead soldier never starts moving again. The
	/// hit passed in at the call decides which run clip plays.
	/// </summary>
	IEnumerator WaitnMove(RaycastHit hit)
	{
		GetComponent<iMove>().PlayIdle();
		yield return new WaitForSeconds(2f);

		if(gotHits == 1)
		{
			GetComponent<iMove>().StartMove();
		}

		if(gotHits == 1 && hit.collider.name == "Marine_Troop_rifle")
		{
			GetComponent<Animation>().Play("Run");
		}

		if(gotHits == 1 && hit.collider.name == "Marine_Troop_sniper")
		{
			print ("abc");
			GetComponent<Animation>().Play("Running");
		}

		// Set whatever gotHits is, so every later hit skips the stop-and-wait step until ResetHits
		// is called.
		isRunning = true;
	}


	/// <summary>
	/// Thresholds are checked by equality against CurrentScore, plus the points of kills still
	/// waiting, before this kill's 5 points are added. Example: the wave 1 banner shows on the kill
	/// that finds 5, and the score then becomes 10.
	/// </summary>
	IEnumerator WaitnIncrementScore()
	{
		// Example: with CurrentScore 15 and one kill still waiting, score is 20, so at WavePoints
		// 2 this kill raises showNextWave and pendingScore becomes 10.
		int score = PlayerPrefs.GetInt("CurrentScore") + pendingScore;
		pendingScore += 5;
		// Switched off in the final else, so only a kill whose branch matched clears the banners
		// later.
		bool raisedBanner = true;

// For wavePoint's Sniper Cnt
		if (score == 5 && (PlayerPrefs.GetInt ("WavePoints") == 1))
		{
			// Thresholds for waves 1 to 6 are 5, 20, 40, 65, 95 and 140. An exact match is
			// required, so a score that skips past a threshold raises nothing.
			showNextWave = true;
		}
		else if (score == 20 && (PlayerPrefs.GetInt ("WavePoints") == 2))
		{
			showNextWave = true;
		}
		else if (score == 40 && (PlayerPrefs.GetInt ("WavePoints") == 3))
		{
			showNextWave = true;
		}
		else if (score == 65 && (PlayerPrefs.GetInt ("WavePoints") == 4))
		{
			showNextWave = true;
		}
		else if (score == 95 && (PlayerPrefs.GetInt ("WavePoints") == 5))
		{
			// Wave 5 raises the final-wave banner instead of the next-wave banner.
			showFinalWave = true;
		}
		else if (score == 140 && (PlayerPrefs.GetInt ("WavePoints") == 6))
		{
			// Wave 6 at 140 raises the end screen.
			showGameEnd = true;
		}
		else
		{
			raisedBanner = false;
		}

		// Banners stay up for 4 s. Kills inside that window count this kill's 5 through pendingScore.
		yield return new WaitForSeconds(4);

		// Taken off just before CurrentScore gains the same 5, so the total that new kills see
		// stays the same across the two steps.
		pendingScore -= 5;
		PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt ("CurrentScore") + 5);
		// Writes the updated score to disk at once.
		PlayerPrefs.Save(); 
		
		// Only the kill that raised a banner hides it. showGameEnd is not cleared here, so the end
		// screen stays up once it has been raised.
		if(raisedBanner)
		{
			// Both flags are cleared, whichever one this kill raised.
			showNextWave = false;
			showFinalWave = false;
		}
	}


	/// <summary>
	/// Each wave adds its own bonus: 5, 8, 10, 15, 18, 20. Every soldier's Update schedules this
	/// call, and the first one to run clears lastWaveRemTime, so the others credit nothing.
	/// </summary>
	public void showOffIncrementedBonus()
	{
		// The banner is hidden even when no bonus is added.
		showBonusAcheivement = false;
		print ("BonusScore: " + PlayerPrefs.GetInt ("BonusScore"));
		// Only the block for the current WavePoints can match, and it zeroes lastWaveRemTime, so
		// each call adds at most one bonus. Example: WavePoints 3 with lastWaveRemTime 15 adds 8
		// to BonusScore.
		if (Game.lastWaveRemTime > 0 &&  (PlayerPrefs.GetInt ("WavePoints") == 2))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 5);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}
		if (Game.lastWaveRemTime > 0 &&  (PlayerPrefs.GetInt ("WavePoints") == 3))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 8);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}
		if (Game.lastWaveRemTime > 0 &&  (PlayerPrefs.GetInt ("WavePoints") == 4))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 10);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}
		if (Game.lastWaveRemTime > 0 &&  (PlayerPrefs.GetInt ("WavePoints") == 5))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 15);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}
		if (Game.lastWaveRemTime > 0 &&  (PlayerPrefs.GetInt ("WavePoints") == 6))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 18);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}
		if (Game.lastWaveRemTime > 0 && (PlayerPrefs.GetInt ("WavePoints") == 7))
		{
			PlayerPrefs.SetInt("BonusScore", PlayerPrefs.GetInt ("BonusScore") + 20);
			PlayerPrefs.Save(); 
			Game.lastWaveRemTime = 0;
		}

		// Cancels any other pending invoke of this method on this instance.
		CancelInvoke("showOffIncrementedBonus");
	}


	/// <summary>
	/// Runs on every instance for each GUI event, so the shared flags are drawn once per soldier
	/// component.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin = guiSkin;

		if(showNextWave)
		{
			// Banner rect: horizontally centred, 20% of the width wide, from 15% to 25% of the
			// height.
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.1f), texNextWavePoint);
		}
		if(showFinalWave)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.1f), texFinalWavePoint);
		}

		if(showBonusAcheivement)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.1f), texBonusWavePoint);
		}

		// isGameEnded follows showGameEnd from the first frame the end screen shows.
		if(showGameEnd)
		{
			isGameEnded = true;
		}
		if(showGameEnd)
		{
			// Full-screen background, drawn after the banners so it covers them.
			GUI.DrawTexture(new Rect(Screen.width*0.0f, Screen.height*0.0f, Screen.width*1f, Screen.height*1f), GameOverBG);

			GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.35f, Screen.width*0.3f, Screen.height*0.1f), "Current Earning: " + PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles[1]);
			GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.45f, Screen.width*0.3f, Screen.height*0.1f), "Bonus Earning: " + PlayerPrefs.GetInt ("BonusScore"),  guiSkin.customStyles[2]);
			// The total is computed for display only and is not stored.
			GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.1f), "Total Earnings: " + ((PlayerPrefs.GetInt ("CurrentScore")) +  (PlayerPrefs.GetInt ("BonusScore"))),  guiSkin.customStyles[3]);

			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.65f, Screen.width*0.3f, Screen.height*0.1f), "More Waves Coming Soon!!!", guiSkin.customStyles[1]);

			// guiSkin must define customStyles up to index 9. The button has no text, so its look
			// comes from that style.
			if (GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.75f, Screen.width*0.15f, Screen.height*0.075f), "", guiSkin.customStyles[9]))
			{
				// Loads the first scene in the build list.
				Application.LoadLevel(0);
			}
		}
	}


	/// <summary>
	/// Clears this soldier's hit state, so its next first hit stops it and makes it wait again.
	/// </summary>
	public void ResetHits()
	{
		gotHits = 0;
		isRunning = false;
	}
}
