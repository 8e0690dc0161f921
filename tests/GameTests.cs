using UnityEngine;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene through the stand-in's input: aim, touches, clicks, keys and time.
public class GameTests
{
	static void NewGame(string sound = "")
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Sound", sound);
		Program.Start();
		Host.Frame();
	}

	static bool Drew(string draw)
	{
		return GUI.drawn.Any(d => d.StartsWith(draw + " "));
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
}
