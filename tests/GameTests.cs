// A test for each thing the scripts do, through the level scene that the example builds, then the branches they rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: xunit runs one class's tests one at a time, and each starts with a fresh scene and save.
public class GameTests {

	/// <summary>
	/// Each test starts here because the engine's objects, its pending Invoke calls, the save and
	/// the lives are all static and would otherwise carry over from the test before: LoadScene
	/// clears the first two, DeleteAll empties the save, and lives go back to 3.
	/// </summary>
	public GameTests () {
		SceneManager.LoadScene("Test");
		PlayerPrefs.DeleteAll();
		Constants.LifeHearts = 3;
	}

	/// <summary>
	/// Stores the level and car under the keys the level scripts read, then builds the level and
	/// plays half a second, so Start has run on every active script before the test checks
	/// anything.
	/// </summary>
	static LevelScene Level (int level, int car) {
		PlayerPrefs.SetInt(Constants.current_levels, level);
		PlayerPrefs.SetInt(Constants.curnt_car, car);
		return Program.PlayLevel();
	}

	/// <summary>
	/// Builds a scene holding only Constants and plays one frame, so its Start runs as it does when
	/// the game opens.
	/// </summary>
	static void Menu () {
		SceneManager.LoadScene("Menu");
		new GameObject("Menu").AddComponent<Constants>();
		Engine.Frame(Engine.FrameTime);
	}

	[Fact]
	public void FirstRunSetsUpTheSaveAndALaterStartKeepsItButResetsLivesAndSpawn () {
		Menu();
		// Seven named keys plus star_1 to star_15 make 22 keys, so the expected values are 1500,
		// 0, 0, 1, 1 and then seventeen zeros for car_2, car_3 and the fifteen stars.
		string[] keys = new[] { Constants.cash, Constants.curnt_car, Constants.total_levels_unlocked, Constants.car_0, Constants.car_1,
			Constants.car_2, Constants.car_3 }.Concat(Enumerable.Range(1, 15).Select(i => "star_" + i)).ToArray();
		Assert.All(keys, key => Assert.True(PlayerPrefs.HasKey(key)));
		Assert.Equal(new[] { 1500, 0, 0, 1, 1 }.Concat(new int[17]), keys.Select(PlayerPrefs.GetInt));

		// Changes the save and the statics before a second menu start: the saved values must be
		// kept, while lives and the last checkpoint must be reset.
		PlayerPrefs.SetInt(Constants.cash, 700);
		PlayerPrefs.SetInt(Constants.car_2, 1);
		Constants.LifeHearts = 1;
		Constants.SetLastUpdatecheck(new Vector3(1, 2, 3));
		Menu();
		Assert.Equal(700, PlayerPrefs.GetInt(Constants.cash));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.car_2));
		Assert.Equal(3, Constants.LifeHearts);
		Assert.Equal(LevelScene.carStart, Constants.GetLastUpdatecheck());
	}

	[Fact]
	public void LevelStartShowsOnlyTheChosenLevelAndCarFromTheLevelStart () {
		Constants.SetLastUpdatecheck(new Vector3(1, 2, 3));
		// Level 14 and car 3 are the last of the 15 levels and the 4 cars.
		LevelScene scene = Level(14, 3);
		Assert.Equal("14", Program.Shown(scene.manager.Environment));
		Assert.Equal("14", Program.Shown(scene.manager.CameraInit));
		Assert.Equal("3", Program.Shown(scene.manager.players));
		Assert.Equal("0,1,2", Program.Shown(scene.manager.hearts));
		Assert.Equal("0,1", Program.Shown(scene.Checkpoints(14)));
		Assert.Equal("none", Program.Shown(scene.Checkpoints(13)));
		Assert.Equal(LevelScene.carStart, scene.manager.LastspawnPoint);
		Assert.Equal(LevelScene.carStart, Constants.GetLastUpdatecheck());
	}

	[Fact]
	public void RestartAfterACrashPlacesTheCarAtTheSavedCheckpoint () {
		// Setting a checkpoint and 2 lives before loading does what a crash followed by a reload
		// would.
		Constants.SetLastUpdatecheck(new Vector3(20, 6, 2));
		Constants.LifeHearts = 2;
		LevelScene scene = Level(2, 1);
		Assert.Equal(new Vector3(20, 6, 2), scene.manager.players[1].transform.position);
		Assert.Equal("0,1", Program.Shown(scene.manager.hearts));
	}

	[Fact]
	public void CheckpointSavesThePlayersSpawnOnce () {
		LevelScene scene = Level(3, 0);
		GameObject[] checkpoints = scene.Checkpoints(3);
		// The collider belongs to an object without the Player tag, so the saved spawn must stay
		// at the start.
		checkpoints[1].SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.Equal(LevelScene.carStart, Constants.GetLastUpdatecheck());

		Collider car = scene.manager.players[0].GetComponent<Collider>();
		// The expected result is checkpoint 0's position, so the second entry into checkpoint 1
		// must not save again.
		checkpoints[1].SendMessage("OnTriggerEnter", car);
		checkpoints[0].SendMessage("OnTriggerEnter", car);
		checkpoints[1].SendMessage("OnTriggerEnter", car);
		Assert.Equal(checkpoints[0].transform.position, scene.manager.LastspawnPoint);
		Assert.Equal(checkpoints[0].transform.position, Constants.GetLastUpdatecheck());
	}

	[Fact]
	public void FinishRewardsTheLevelOnceAndShowsItsStars () {
		PlayerPrefs.SetInt(Constants.cash, 1000);
		PlayerPrefs.SetInt(Constants.total_levels_unlocked, 2);
		Constants.LifeHearts = 2;
		LevelScene scene = Level(4, 0);
		Collider car = scene.manager.players[0].GetComponent<Collider>();
		// Crossing the finish twice must reward the level only once: 1000 + 440 = 1440 cash, and
		// the unlocked count goes from 2 to 4 + 1 = 5.
		scene.finish.SendMessage("OnTriggerEnter", car);
		scene.finish.SendMessage("OnTriggerEnter", car);
		Assert.Equal(2, PlayerPrefs.GetInt("star_5"));
		Assert.Equal(1440, PlayerPrefs.GetInt(Constants.cash));
		Assert.Equal(5, PlayerPrefs.GetInt(Constants.total_levels_unlocked));
		// 0.4 s is 20 frames. After it, all three stars still show; after 10 more frames, only the
		// image for 2 lives shows.
		Engine.Play(0.4f);
		Assert.Equal("0,1,2", Program.Shown(scene.stars));
		Engine.Play(0.2f);
		Assert.Equal("1", Program.Shown(scene.stars));

		// A level below the unlocked ones keeps them; a rating outside 1..3 shows no star.
		PlayerPrefs.SetInt(Constants.total_levels_unlocked, 9);
		// With 0 lives the stored rating is 0. The unlocked count, 9, is not below 5, so it stays
		// 9.
		Constants.LifeHearts = 0;
		scene = Level(4, 0);
		scene.finish.SendMessage("OnTriggerEnter", scene.manager.players[0].GetComponent<Collider>());
		Engine.Play(0.6f);
		Assert.Equal(9, PlayerPrefs.GetInt(Constants.total_levels_unlocked));
		Assert.Equal("none", Program.Shown(scene.stars));
	}

	[Fact]
	public void ObstacleStaysUntilTheFirstFlipThenMovesToItsEndAndBack () {
		// The obstacle starts at y 6, ends at y 11, and waits 1 s per flip. After 5 frames it is
		// still at its start; after a full second it is within 0.1 of its end; one more delay
		// brings it back.
		LevelScene scene = new LevelScene();
		FB_animScript anim = scene.obstacle.GetComponent<FB_animScript>();
		Engine.Play(0.1f);
		Assert.Equal(anim.startPos, scene.obstacle.transform.localPosition);
		Engine.Play(0.9f);
		Assert.Equal(anim.endPos.y, scene.obstacle.transform.localPosition.y, 0.1f);
		Engine.Play(anim.delayTime);
		Assert.Equal(anim.startPos.y, scene.obstacle.transform.localPosition.y, 0.1f);
	}

	[Fact]
	public void WaterShowsTheSplashOfThePlayersCar () {
		LevelScene scene = Level(0, 2);
		// Child 2 is the Splash, because LevelScene parents the two bodies to the car before it.
		GameObject splash = scene.manager.players[2].transform.GetChild(2).gameObject;
		scene.water.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.False(splash.activeSelf);
		scene.water.SendMessage("OnTriggerEnter", scene.manager.players[2].GetComponent<Collider>());
		Assert.True(splash.activeSelf);
	}

	[Fact]
	public void ExamplePlaysALevelThroughTheScripts () {
		// Captures Main's output. Main finishes level 14 with car 3 after one crash, so 2 lives
		// give 2 stars, and the unlocked count becomes 14 + 1 = 15.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Main(new[] { "14", "3" });
		Assert.Contains("finish: cash 2450, levels unlocked 15, stars 2, star image 1", output.ToString());
	}
}
