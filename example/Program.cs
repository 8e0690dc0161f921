using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Does the engine's part: loads the scene, runs frames on a 1920x1080 screen and takes one
/// command a line from standard input, printing what the last frame drew after each.
/// </summary>
public static class Program
{
	const string Usage = "commands: aim NAME [N], fire [X Y], click X Y, key NAME, wait SECONDS";
	static GameObject aimed;

	// A touch on the fire area, from the bottom-left as the engine gives touches.
	public static Vector2 FireArea { get { return new Vector2(Screen.width - Screen.height * 0.16f, Screen.height * 0.3f); } }

	public static void Main()
	{
		Start();
		Console.WriteLine(Usage);
		Console.WriteLine(Report());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Do(line);
			Console.WriteLine(Report());
		}
	}

	public static void Start()
	{
		Host.builder = Scene.Build;
		Host.Load(0);
		Host.Frame();
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(words.FirstOrDefault())
		{
		case "aim":
			GameObject[] found = Host.Live().Where(o => o.tag == words[1] || o.name == words[1]).ToArray();
			int n = words.Length > 2 ? int.Parse(words[2]) : 1;
			if(n >= 1 && n <= found.Length)
				Aim(found[n - 1]);
			else
				Console.WriteLine("nothing active named or tagged " + words[1] + " " + n);
			break;
		case "fire":
			Host.Frame(words.Length > 2 ? new[] { FireArea, new Vector2(float.Parse(words[1]), float.Parse(words[2])) } : new[] { FireArea });
			break;
		case "click":
			Host.Frame(null, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
			break;
		case "key":
			Host.Frame(null, null, Enum.Parse<KeyCode>(words[1]));
			break;
		case "wait":
			Host.Wait(float.Parse(words[1]));
			break;
		default:
			Console.WriteLine(Usage);
			break;
		}
	}

	public static void Aim(GameObject target)
	{
		aimed = target;
		GameObject.Find("Player").transform.LookAt(target.transform);
	}

	public static string Report()
	{
		string aim = "nothing";
		if(Host.Live().Contains(aimed))
		{
			Animation animation = aimed.GetComponent<Animation>();
			aim = aimed.name + " (" + aimed.tag + ")" + (animation ? " playing " + animation.playing : "");
		}
		return string.Join("\n", GUI.drawn) + "\nfield of view " + GameObject.Find("Player").GetComponent<Camera>().fieldOfView + ", aiming at " + aim + "\n";
	}
}
