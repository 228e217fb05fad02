// Plays a level as the engine would, on the stand-in in stubs/: it builds the scenes as their scene files
// would, plays frames and sends what physics would; the scripts compute all it prints. Args: LEVEL CAR (0 if left out)
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The level scene, as its scene file would hold it.</summary>
public class LevelScene {
	public static readonly Vector3 carStart = new Vector3(-173.08f, 6.073f, 0);
	public LevelManagerScript manager;
	public GameObject finish, water, obstacle, panel;
	public GameObject[] stars;

	public LevelScene () {
		manager = Make("LevelManager", true).AddComponent<LevelManagerScript>();
		manager.hearts = Many("Heart", 3, true);
		manager.players = Many("Car", 4, false);
		foreach (GameObject car in manager.players) {
			car.tag = "Player";
			car.AddComponent<Collider>();
			car.transform.position = carStart;
			Many("Body", 2, true, car);
			Make("Splash", false, car);
		}
		manager.Environment = Many("Environment", 15, false);
		manager.CameraInit = Many("Camera", 15, false);
		for (int l = 0; l < 15; l++) {
			GameObject[] checkpoints = Many("Checkpoint", 2, false);
			for (int i = 0; i < checkpoints.Length; i++) {
				checkpoints[i].AddComponent<UpdateCheckPointScript>();
				checkpoints[i].transform.position = new Vector3(-100f + 80f * i, 6f, 10f * l);
			}
			typeof(LevelManagerScript).GetField("checkpoints" + (l + 1)).SetValue(manager, checkpoints);
		}
		finish = Make("FinishLine", true);
		finish.AddComponent<FinishPointScript>();
		water = Make("Water", true);
		water.AddComponent<WaterSplashScript>();
		obstacle = Make("Obstacle", true);
		FB_animScript anim = obstacle.AddComponent<FB_animScript>();
		anim.startPos = obstacle.transform.localPosition = new Vector3(-40f, 6f, 0);
		anim.endPos = new Vector3(-40f, 11f, 0);
		anim.delayTime = 1f;
		anim.smooth = 5f;
		panel = Make("LevelCompletePanel", false);
		stars = panel.AddComponent<lvlComStarsScript>().starss = Many("Star", 3, true, panel);
		Make("GameManager", true).AddComponent<GameMangerScript>().lvlCompletePanel = panel;
	}

	public GameObject[] Checkpoints (int level) {
		return (GameObject[])typeof(LevelManagerScript).GetField("checkpoints" + (level + 1)).GetValue(manager);
	}

	static GameObject Make (string name, bool active, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	static GameObject[] Many (string name, int count, bool active, GameObject parent = null) {
		return Enumerable.Range(0, count).Select(i => Make(name + i, active, parent)).ToArray();
	}
}

public static class Program {

	public static void Main (string[] args) {
		int level = args.Length > 0 ? int.Parse(args[0]) : 0;
		int car = args.Length > 1 ? int.Parse(args[1]) : 0;

		// 1. The menu scene; then the level and car menus store the choice.
		new GameObject("Menu").AddComponent<Constants>();
		Engine.Frame(Engine.FrameTime);
		PlayerPrefs.SetInt(Constants.current_levels, level);
		PlayerPrefs.SetInt(Constants.curnt_car, car);
		Console.WriteLine("menu: cash {0}, levels unlocked {1}, level {2}, car {3}", PlayerPrefs.GetInt(Constants.cash),
			PlayerPrefs.GetInt(Constants.total_levels_unlocked), PlayerPrefs.GetInt(Constants.current_levels), PlayerPrefs.GetInt(Constants.curnt_car));

		// 2. The level scene.
		LevelScene scene = PlayLevel();
		Console.WriteLine("level: environment {0}, camera {1}, car {2}, hearts {3}, car at {4}, checkpoints {5}",
			Shown(scene.manager.Environment), Shown(scene.manager.CameraInit), Shown(scene.manager.players),
			Shown(scene.manager.hearts), scene.manager.players[car].transform.position, Shown(scene.Checkpoints(level)));

		// 3. Driving: the car passes the second checkpoint, then the water.
		GameObject player = scene.manager.players[car];
		scene.Checkpoints(level)[1].SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		scene.water.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Console.WriteLine("drive: spawn point {0}, splash shows {1}", scene.manager.LastspawnPoint, player.transform.GetChild(2).gameObject.activeSelf);
		Vector3 before = scene.obstacle.transform.localPosition;
		Engine.Play(1f);
		Console.WriteLine("obstacle: {0} then {1}", before, scene.obstacle.transform.localPosition);

		// 4. A crash: nothing in the project lowers the lives yet, so this does what a crash would, and reloads.
		Constants.LifeHearts--;
		scene = PlayLevel();
		player = scene.manager.players[car];
		Console.WriteLine("restart: car at {0}, hearts {1}", player.transform.position, Shown(scene.manager.hearts));

		// 5. The finish line.
		scene.finish.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Engine.Play(1f);
		Console.WriteLine("finish: cash {0}, levels unlocked {1}, stars {2}, star image {3}", PlayerPrefs.GetInt(Constants.cash),
			PlayerPrefs.GetInt(Constants.total_levels_unlocked), PlayerPrefs.GetInt("star_" + (level + 1)), Shown(scene.stars));
	}

	/// <summary>Loads the level scene and plays half a second of it.</summary>
	public static LevelScene PlayLevel () {
		SceneManager.LoadScene("Level");
		LevelScene scene = new LevelScene();
		Engine.Play(0.5f);
		return scene;
	}

	/// <summary>The indexes of the objects that show, or "none".</summary>
	public static string Shown (GameObject[] objects) {
		string shown = string.Join(",", Enumerable.Range(0, objects.Length).Where(i => objects[i].activeInHierarchy));
		return shown.Length > 0 ? shown : "none";
	}
}
