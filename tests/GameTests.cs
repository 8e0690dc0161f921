using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene through the stand-in's input: aim, touches, clicks, keys and time.
public class GameTests
{
	StringWriter output = new StringWriter();

	/// <summary>
	/// Console output goes to this test's writer before Start, so the sound lines of Start's frame
	/// are caught; DeleteAll drops keys left by earlier tests.
	/// </summary>
	void NewGame(string sound = "")
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Sound", sound);
		Program.Start();
		Host.Frame();
	}

	/// <summary>
	/// The trailing space keeps "texture texFire" from matching "texture texFireFocus ...".
	/// </summary>
	static bool Drew(string draw)
	{
		return GUI.drawn.Any(d => d.StartsWith(draw + " "));
	}

	static int Clock()
	{
		// The clock label reads "label MM:SS ..." with the colon at index 8, so "label 00:43
		// (...)" gives 0*60+43 = 43.
		string label = GUI.drawn.First(d => d.Length > 11 && d[8] == ':');
		return int.Parse(label.Substring(6, 2)) * 60 + int.Parse(label.Substring(9, 2));
	}

	static GameObject Find(string tagOrName)
	{
		// Matches come in creation order: "Enemy" is the wave-1 soldier at x -6, and "Head" is
		// that soldier's head.
		return Host.Live().First(o => o.tag == tagOrName || o.name == tagOrName);
	}

	static void Click(float x, float y)
	{
		Host.Frame(null, new Vector2(x, y));
	}

	static void Shoot(GameObject target)
	{
		// Aim turns the player toward the target, and "fire" runs one frame with a touch on the
		// fire area.
		Program.Aim(target);
		Program.Do("fire");
	}

	static void Kill(GameObject soldier)
	{
		Shoot(soldier);
		// The second of waiting clears GunHanddle's 0.5 s fire interval; two body hits of 100
		// empty the 200 hp.
		Host.Wait(1);
		Shoot(soldier);
	}

	// Kills every living soldier, 4 s apart so that each kill's 5 is counted before the next.
	static int KillWave()
	{
		// A dead soldier keeps its Hit_Body but has its collider switched off, so only the living
		// are counted.
		GameObject[] alive = Host.Live().Where(o => o.GetComponent<Hit_Body>() && o.GetComponent<Collider>().enabled).ToArray();
		foreach(GameObject soldier in alive)
		{
			if(soldier != alive[0])
				Host.Wait(4.1f);
			Kill(soldier);
		}
		return alive.Length;
	}

	[Fact]
	public void SceneStartResetsTheKeysAppliesSoundAndRunsWaveOneFor45Seconds()
	{
		// These are seeded before a bare Program.Start rather than NewGame, so the reset to 1, 0
		// and 0 can only come from the scene's start.
		PlayerPrefs.SetInt("WavePoints", 4);
		PlayerPrefs.SetInt("CurrentScore", 30);
		PlayerPrefs.SetInt("BonusScore", 13);
		AudioListener.pause = false;
		PlayerPrefs.SetString("Sound", "muted");
		Program.Start();
		Host.Frame();
		Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerPrefs.GetInt("WavePoints"), PlayerPrefs.GetInt("CurrentScore"), PlayerPrefs.GetInt("BonusScore") });
		Assert.True(AudioListener.pause);
		Assert.True(Drew("label 00:45") && Drew("label 0/2"));

		NewGame("other");
		Assert.True(AudioListener.pause);
		NewGame("enabled");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void HudShowsClockEarningsBonusKillsFireAndButtons()
	{
		NewGame();
		Host.Wait(2);
		Assert.Equal(43, Clock());
		Assert.Equal(2, GUI.drawn.Count(d => d.StartsWith("label 0 ")));
		Assert.True(Drew("label 0/2") && Drew("texture texFire") && Drew("button scope") && Drew("button pause"));
		Program.Do("fire");
		Assert.True(Drew("texture texFireFocus"));
		Assert.False(Drew("texture texFire"));
	}

	[Fact]
	public void FireShootsOncePerIntervalIntoTheAimedZoneAndNotFromElsewhere()
	{
		NewGame();
		GameObject first = Find("Enemy"), second = Host.Live().Where(o => o.tag == "Enemy").Last();
		Program.Aim(first);
		// Four frames span 0.3 s, inside one 0.5 s fire interval, so one shot lands and 200
		// becomes 100.
		for(int i = 0; i < 4; i++)
			Host.Frame(new[] { Program.FireArea });
		Assert.Equal(100, first.GetComponent<Status>().hp);
		Assert.Equal(200, second.GetComponent<Status>().hp);
		// (200, 200) is far from the fire area at (1747.2, 324), so neither frame fires, even
		// after the interval is over.
		Host.Frame(new[] { new Vector2(200, 200) });
		Host.Wait(1);
		Host.Frame(new[] { new Vector2(200, 200) });
		Assert.Equal(100, first.GetComponent<Status>().hp);
	}

	[Fact]
	public void ScopeButtonZoomsAndHidesTheRifleThenRestoresBoth()
	{
		NewGame();
		Camera camera = Find("Player").GetComponent<Camera>();
		GameObject rifle = Find("SniperRifle");
		Click(240, 890);
		Assert.Equal(15f, camera.fieldOfView);
		Assert.False(rifle.activeSelf);
		Click(240, 890);
		Assert.Equal(60f, camera.fieldOfView);
		Assert.True(rifle.activeSelf);
	}

	[Fact]
	public void BodyHitStopsTheSoldierTwoSecondsThenTheSecondKillsAndPaysAfterFourSeconds()
	{
		NewGame();
		GameObject soldier = Find("Enemy");
		Shoot(soldier);
		Vector3 stopped = soldier.transform.position;
		Assert.Equal(100, soldier.GetComponent<Status>().hp);
		Assert.Contains("sound bodyHit", output.ToString());
		Host.Wait(1.5f);
		Assert.Equal("Idle", soldier.GetComponent<Animation>().playing);
		// Only z is compared, since the destination lies 4 units ahead in z.
		Assert.Equal(stopped.z, soldier.transform.position.z);
		Host.Wait(1);
		Assert.Equal("Run", soldier.GetComponent<Animation>().playing);
		Assert.True(soldier.transform.position.z > stopped.z);

		Shoot(soldier);
		Assert.False(soldier.GetComponent<Collider>().enabled);
		Assert.Equal("Daying_on_belt", soldier.GetComponent<Animation>().playing);
		Assert.Contains("sound death at (0.0, 1.6, 0.0)", output.ToString());
		// 3.8 s after the kill nothing has been paid; by 4.1 s the 5 has arrived, so the pay lands
		// near the 4 s mark.
		Host.Wait(3.8f);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Host.Wait(0.3f);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
		Assert.True(Drew("label 5") && Drew("label 1/2"));
	}

	[Fact]
	public void FirstHitOnEnemy22AlertsEnemy21()
	{
		NewGame();
		KillWave();
		// This gives the game time to bring up wave 2, where Enemy21 and Enemy22 are live.
		Host.Wait(4.5f);
		GameObject partner = Find("Enemy21");
		Shoot(Find("Enemy22"));
		Vector3 toPlayer = (Find("Player").transform.position - partner.transform.position).normalized;
		// The vectors are compared as one-decimal strings, so float noise between the two
		// computations does not matter.
		Assert.Equal(toPlayer.ToString(), partner.transform.forward.ToString());
		Vector3 stopped = partner.transform.position;
		Host.Wait(1);
		Assert.Equal(stopped.z, partner.transform.position.z);
	}

	[Fact]
	public void HeadHitKillsWithOneShot()
	{
		NewGame();
		Shoot(Find("Head"));
		// Find("Head") and Find("Enemy") both lead to the first wave-1 soldier, so hp is read on
		// the one that was hit.
		Assert.True(Find("Enemy").GetComponent<Status>().hp <= 0);
		Assert.Contains("sound headHit", output.ToString());
	}

	[Fact]
	public void HydrantHitStartsItsOwnFountain()
	{
		NewGame();
		Shoot(Find("FireHydrant1"));
		Assert.Contains("sound metalHit", output.ToString());
		Assert.True(GameObject.Find("WaterFountain1").GetComponent<ParticleRenderer>().enabled);
		Assert.False(GameObject.Find("WaterFountain2").GetComponent<ParticleRenderer>().enabled);
	}

	[Fact]
	public void KillsCarryTheGameThroughSixWaves()
	{
		NewGame();
		// These are the kills for waves 1 to 5 and the clock each next wave starts with; 5 and 6
		// are the reused soldiers of points 1+2 and 1+3.
		int[] kills = { 2, 3, 4, 5, 6 };
		int[] lengths = { 60, 70, 90, 105, 120 };
		string[] active = { "wavePoint2", "wavePoint3", "wavePoint1 wavePoint2", "wavePoint1 wavePoint3", "wavePoint1 wavePoint2 wavePoint3" };
		for(int wave = 1; wave <= 5; wave++)
		{
			Assert.Equal(kills[wave - 1], KillWave());
			Assert.True(Drew(wave < 5 ? "texture texNextWavePoint" : "texture texFinalWavePoint"));
			Host.Wait(4.5f);
			Assert.Equal(wave + 1, PlayerPrefs.GetInt("WavePoints"));
			Assert.Equal(active[wave - 1], string.Join(" ", Host.Live().Where(o => o.name.StartsWith("wavePoint")).Select(o => o.name)));
			Assert.InRange(Clock(), lengths[wave - 1] - 1, lengths[wave - 1]);
		}
		Assert.True(GameObject.Find("SoldierMan").activeSelf);
		Assert.Equal(9, KillWave());

		// The second kill inside the first one's 4 s wait still finds the threshold.
		NewGame();
		Kill(Find("Enemy"));
		// The second soldier dies about 1.8 s after the first, inside the first kill's 4 s wait.
		Host.Wait(0.6f);
		Kill(Host.Live().Where(o => o.tag == "Enemy").ElementAt(1));
		Host.Frame();
		Assert.True(Drew("texture texNextWavePoint"));
	}

	[Fact]
	public void WaveFinishedWithTimeToSparePaysTheBonus()
	{
		NewGame();
		KillWave();
		Host.Wait(4.5f);
		// The bonus picture shows first, and the 5 reaches BonusScore only 3 s later.
		Assert.True(Drew("texture texBonusWavePoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("BonusScore"));
		Host.Wait(3);
		Assert.Equal(5, PlayerPrefs.GetInt("BonusScore"));

		NewGame();
		// Starting 26 s late leaves too little of the 45 s clock for a bonus.
		Host.Wait(26);
		KillWave();
		Host.Wait(8);
		Assert.Equal(2, PlayerPrefs.GetInt("WavePoints"));
		Assert.Equal(0, PlayerPrefs.GetInt("BonusScore"));
		// A bonus missed on wave 1 does not hold back wave 3's, earned by clearing wave 2 with 17 s left.
		Host.Wait(28);
		KillWave();
		Host.Wait(8);
		Assert.Equal(8, PlayerPrefs.GetInt("BonusScore"));
	}

	[Fact]
	public void PauseStopsTheClockAndResumesRestartsOrLeavesForTheMenu()
	{
		NewGame();
		Host.Wait(2);
		// This is the pause button, counted from the top-left; opening pause sets ShowAdmob to 1.
		Click(1740, 70);
		Assert.True(Drew("texture pauseBG") && Drew("button resume"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Host.Wait(5);
		Click(1008, 594);
		Host.Frame();
		Assert.False(Drew("texture pauseBG"));
		Assert.Equal(43, Clock());

		Kill(Find("Enemy"));
		Host.Wait(4.1f);
		// ShowAdmob is cleared so that the next check shows Escape setting it again.
		PlayerPrefs.SetInt("ShowAdmob", 0);
		Host.Frame(null, null, KeyCode.Escape);
		Host.Frame();
		Assert.True(Drew("texture pauseBG"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Click(720, 810);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Assert.False(Drew("texture pauseBG"));

		PlayerPrefs.SetInt("ShowAdmob", 0);
		Host.Frame(null, null, KeyCode.Escape);
		PlayerPrefs.SetInt("ShowAdmob", 0);
		// The menu button reloads level 0 at the end of the click's frame, and the reloaded clock
		// shows 45 again.
		Click(1296, 810);
		Host.Wait(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(45, Clock());
	}

	[Fact]
	public void TimeOutEndsTheGameOnceAndItsButtonsReload()
	{
		NewGame();
		Kill(Find("Enemy"));
		// Just under 45 s after the start the game is still on; a second later it is over.
		Host.Wait(43.3f);
		Assert.False(Drew("texture GameOverBG"));
		Host.Wait(1);
		Assert.True(Drew("texture GameOverBG") && Drew("label Current Earning: 5"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowUnityAd"));
		PlayerPrefs.SetInt("ShowUnityAd", 0);
		Host.Wait(1);
		// ShowUnityAd stays 0 a second later, so the game-over step runs only once.
		Assert.Equal(0, PlayerPrefs.GetInt("ShowUnityAd"));
		// Clicking a game-over button adds this run's 5 to TotalScore and reloads the level.
		Click(1344, 837);
		Host.Wait(0.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Assert.False(Drew("texture GameOverBG"));
		Assert.Equal(45, Clock());
	}

	[Fact]
	public void NinthKillOfWaveSixEndsTheGameAndItsButtonStartsANewOne()
	{
		NewGame();
		for(int wave = 1; wave <= 5; wave++)
		{
			KillWave();
			Host.Wait(4.5f);
		}
		KillWave();
		Host.Frame();
		Assert.True(Drew("texture GameEndBG") && Drew("label Current Earning: 140"));
		// The game-end button starts over at wave 1, and the new game times out after 45 s like
		// any other.
		Click(1008, 850);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("WavePoints"));
		Assert.False(Drew("texture GameEndBG"));
		Host.Wait(46);
		Assert.True(Drew("texture GameOverBG"));
	}

	[Fact]
	public void SecondTouchElsewhereKeepsFireHeld()
	{
		NewGame();
		Host.Frame(new[] { Program.FireArea, new Vector2(200, 200) });
		Assert.True(Drew("texture texFireFocus"));
	}

	[Fact]
	public void GameOverButtonsAddThisRunsTotalOnce()
	{
		NewGame();
		Kill(Find("Enemy"));
		Host.Wait(45);
		// The game is over, but nothing is added to TotalScore until a button is clicked; the
		// click adds it in that same frame.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
		Click(672, 837);
		Assert.Equal(5, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void RestartFromPauseDuringGameOverStartsAGameThatIsNotOver()
	{
		NewGame();
		Host.Wait(46);
		Click(1740, 70);
		Click(720, 810);
		Host.Wait(0.2f);
		Assert.False(Drew("texture GameOverBG"));
		Assert.Equal(45, Clock());
	}
}
