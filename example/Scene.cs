/*
 * Creates every object of level 0 when Host.Load calls Build: the player with camera, Game and
 * GunHanddle, three wave points of soldiers, and two hydrants with their fountains. Build must
 * keep this order, because Soldier reads the static skin and player set at its start. The later
 * wave arrays reuse the same soldier objects. Textures and clips are empty objects that carry only
 * a name, so what Game draws or plays shows by that name.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// Builds the game scene in code, as the engine would load it: level 0, the only one in the build.
/// </summary>
public static class Scene
{
	static GUISkin skin;
	static GameObject player;

	public static void Build(int level)
	{
		skin = new GUISkin();
		// The names show up in GUI.drawn as "button NAME"; the tests look for scope, pause,
		// resume, restart and menu.
		skin.customStyles = "scope earning bonus kills 4 5 6 resume restart menu 10 11 12 13 14 pause clock".Split(' ').Select(n => new GUIStyle { name = n }).ToArray();

		player = new GameObject("Player");
		player.transform.position = new Vector3(0, 1.6f, 0);
		player.AddComponent<Camera>();
		Game game = player.AddComponent<Game>();
		player.AddComponent<GunHanddle>();
		game.hideSniper = new GameObject("SniperRifle");
		game.hideSniper.transform.parent = player.transform;
		game.guiSkin = skin;
		game.texFire = Tex("texFire");
		game.texFireFocus = Tex("texFireFocus");
		game.cashBG = Tex("cashBG");
		game.texCash = Tex("texCash");
		game.texBonus = Tex("texBonus");
		game.texScope = Tex("texScope");
		game.pauseBG = Tex("pauseBG");
		game.GameOverBG = Tex("GameOverBG");
		game.head = Tex("head");

		game.wavePoint1 = new GameObject("wavePoint1");
		GameObject[] wave1 = {
			Soldier(game.wavePoint1, "Marine_Troop_rifle", "Enemy", -6, 30),
			Soldier(game.wavePoint1, "Marine_Troop_rifle", "Enemy", 6, 30)
		};
		game.wavePoint2 = new GameObject("wavePoint2");
		GameObject[] wave2 = {
			Soldier(game.wavePoint2, "Marine_Troop_sniper", "Enemy21", -12, 40),
			Soldier(game.wavePoint2, "Marine_Troop_rifle", "Enemy22", 0, 40),
			Soldier(game.wavePoint2, "Marine_Troop_gun", "Enemy", 12, 40)
		};
		// An inactive wave point makes its soldiers inactive in the hierarchy, so until the point
		// is turned on they get no frame calls, catch no rays and are not live.
		game.wavePoint2.SetActive(false);
		game.wavePoint3 = new GameObject("wavePoint3");
		GameObject[] wave3 = {
			Soldier(game.wavePoint3, "Marine_Troop_rifle", "Enemy31", -20, 50),
			Soldier(game.wavePoint3, "Marine_Troop_rifle", "Enemy32", -5, 50),
			Soldier(game.wavePoint3, "Marine_Troop_gun", "Enemy", 5, 50),
			Soldier(game.wavePoint3, "Marine_Troop_sniper", "Enemy", 20, 50)
		};
		game.wavePoint3.SetActive(false);
		// These are the same objects, not copies: wave 4 has 2+3=5 soldiers, wave 5 has 2+4=6 and
		// wave 6 has 2+3+4=9.
		game.enemyArrayWave4 = wave1.Concat(wave2).ToArray();
		game.enemyArrayWave5 = wave1.Concat(wave3).ToArray();
		game.enemyArrayWave6 = wave1.Concat(wave2).Concat(wave3).ToArray();
		game.SoldierMan = new GameObject("SoldierMan");
		game.SoldierMan.SetActive(false);

		Hydrant("FireHydrant1", -10);
		Hydrant("FireHydrant2", 10);
		new GameObject("WaterFountain1").AddComponent<ParticleRenderer>().enabled = false;
		new GameObject("WaterFountain2").AddComponent<ParticleRenderer>().enabled = false;
	}

	static GameObject Soldier(GameObject wavePoint, string name, string tag, float x, float z)
	{
		GameObject soldier = new GameObject(name);
		soldier.tag = tag;
		soldier.transform.parent = wavePoint.transform;
		soldier.transform.position = new Vector3(x, 0.9f, z);
		soldier.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.6f, 0.6f);
		Hit_Body body = soldier.AddComponent<Hit_Body>();
		body.RootObject = soldier;
		body.hitSound = Clip("bodyHit");
		// This needs the player field set above; calling Soldier before that would store null.
		body.player = player;
		body.guiSkin = skin;
		body.texNextWavePoint = Tex("texNextWavePoint");
		body.texFinalWavePoint = Tex("texFinalWavePoint");
		body.texBonusWavePoint = Tex("texBonusWavePoint");
		body.GameOverBG = Tex("GameEndBG");
		body.playPlayerSound = Clip("death");
		// The destination is four units ahead; at iMove's 0.5 units a second that is 8 s of
		// walking.
		soldier.AddComponent<iMove>().destination = new Vector3(x, 0.9f, z + 4);
		soldier.AddComponent<Animation>();
		soldier.AddComponent<Status>();

		GameObject head = new GameObject("Head");
		head.transform.parent = soldier.transform;
		// The body box spans y 0.1 to 1.7 and the head box 1.7 to 2.0, so a ray from the eye at
		// 1.6 toward the head clears the body: for x -6, z 30 it is near y 1.85 at the body's
		// front face, z 29.7.
		head.transform.localPosition = new Vector3(0, 0.95f, 0);
		head.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		Hit_Head zone = head.AddComponent<Hit_Head>();
		zone.RootObject = soldier;
		zone.hitSound = Clip("headHit");
		return soldier;
	}

	static void Hydrant(string name, float x)
	{
		GameObject hydrant = new GameObject(name);
		hydrant.transform.position = new Vector3(x, 0.4f, 20);
		hydrant.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.8f, 0.4f);
		hydrant.AddComponent<Hit_Normal>().hitSound = Clip("metalHit");
		hydrant.AddComponent<DummyTarget>().Target = hydrant;
	}

	static Texture2D Tex(string name)
	{
		return new Texture2D { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
