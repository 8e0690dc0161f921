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

	void NewGame(string sound = "")
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Sound", sound);
		Program.Start();
		Host.Frame();
	}

	static bool Drew(string draw)
	{
		return GUI.drawn.Any(d => d.StartsWith(draw + " "));
	}

	static int Clock()
	{
		string label = GUI.drawn.First(d => d.Length > 11 && d[8] == ':');
		return int.Parse(label.Substring(6, 2)) * 60 + int.Parse(label.Substring(9, 2));
	}

	static GameObject Find(string tagOrName)
	{
		return Host.Live().First(o => o.tag == tagOrName || o.name == tagOrName);
	}

	static void Click(float x, float y)
	{
		Host.Frame(null, new Vector2(x, y));
	}

	static void Shoot(GameObject target)
	{
		Program.Aim(target);
		Program.Do("fire");
	}

	static void Kill(GameObject soldier)
	{
		Shoot(soldier);
		Host.Wait(1);
		Shoot(soldier);
	}

	// Kills every living soldier, 4 s apart so that each kill's 5 is counted before the next.
	static int KillWave()
	{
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
