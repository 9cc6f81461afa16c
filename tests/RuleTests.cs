// The rules that the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void LevelStopsAt1And250AndPlayersAt1And5 ()
	{
		Game.Build ();
		// From the start, the down buttons leave both values at 1.
		Play.Run ("press downLvl", "press downPlayer");
		Assert.Equal ((1, 1), (Play.Stats.dungeonLevel, Play.Stats.numberOfPlayers));
		// There are more presses than the range needs, so both values must stop at their top.
		for (int i = 0; i < 250; i++) Play.Run ("press upLvl");
		for (int i = 0; i < 5; i++) Play.Run ("press upPlayer");
		Assert.Equal ((250, 5), (Play.Stats.dungeonLevel, Play.Stats.numberOfPlayers));
	}

	[Fact]
	public void WorldFollowsTheLevelAndEveryTileIsInsideItAndMarked ()
	{
		Game.Build ();
		for (int i = 0; i < 9; i++) Play.Run ("press upLvl");
		for (int i = 0; i < 4; i++) Play.Run ("press upPlayer");
		Play.Run ("press play");
		scr_gameStats gs = Play.Stats;
		// Nine presses reach level 10, which gives 30 + 9 × 0.5 = 34.5, rounded by
		// Mathf.RoundToInt.
		Assert.Equal (Mathf.RoundToInt (gs.firstLvlSize + 9 * gs.aumentoTamañoPorNivel), gs.worldSizeQ);
		Assert.Equal (gs.worldSizeQ, scr_gameStats.worldSizeX + scr_gameStats.worldSizeY);
		// With five players, all five player prefabs are placed.
		Assert.Equal (5, Play.Named ("obj_player").Select (go => go.name).Distinct ().Count ());
		Play.Grow ();
		string[] tiles = { "obj_spawn", "obj_floor", "obj_roomSlab", "obj_player" };
		foreach (GameObject go in Engine.Scene.Where (go => tiles.Any (go.name.StartsWith))) {
			int x = Mathf.RoundToInt (go.transform.position.x), y = Mathf.RoundToInt (go.transform.position.y);
			// InRange includes both ends, so a tile may lie at worldSizeX itself.
			Assert.InRange (x, 0, scr_gameStats.worldSizeX);
			Assert.InRange (y, 0, scr_gameStats.worldSizeY);
			Assert.True (gs.worldArray[x, y], go.name + " at " + go.transform.position + " is not marked");
		}
	}

	[Fact]
	public void CameraPansWithinTheWorldAndZoomsWithinItsSizes ()
	{
		Game.Build ();
		Play.Run ("press play");
		scr_cam cam = GameObject.Find ("obj_mainCam").GetComponent<scr_cam> ();
		// This many steps at one unit each is enough to reach both edges from anywhere in the
		// world.
		int far = cam.WorldSizeX + cam.WorldSizeY;
		for (int i = 0; i < far; i++) Play.Run ("key A S Q");
		// Pan clamps at (0,0), and zoom clamps at minCamSize.
		Assert.Equal ((0f, 0f, cam.minCamSize), (cam.transform.position.x, cam.transform.position.y, Camera.main.orthographicSize));
		for (int i = 0; i < far; i++) Play.Run ("key D W E");
		Assert.Equal (((float)cam.WorldSizeX, (float)cam.WorldSizeY, cam.maxCamSize), (cam.transform.position.x, cam.transform.position.y, Camera.main.orthographicSize));
	}

	[Fact]
	public void ClearedFogSpreadsToTouchingRoomsOnlyAndOpensTheDoorsInReach ()
	{
		Game.Build ();
		scr_floor floor = Play.Stats.obj_floor.GetComponent<scr_floor> ();
		GameObject fogPrefab = Play.Room.obj_roomFog;
		GameObject Put (GameObject prefab, float x, float y) { return (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 0f), Quaternion.identity); }
		// Fog boxes are 5 wide. The box at (105,101) meets the clicked one at x 102.5, while the
		// one at (111,100) starts at 108.5, one unit past the touching box's edge at 107.5.
		GameObject clicked = Put (fogPrefab, 100f, 100f), touching = Put (fogPrefab, 105f, 101f), apart = Put (fogPrefab, 111f, 100f);
		// The near doors are 2.5 below the clicked fog and 2.5 right of the touching fog. The far
		// doors are 4.5 below the clicked fog and beside the fog left apart.
		GameObject[] near = { Put (floor.obj_doorH, 100f, 97.5f), Put (floor.obj_doorV, 107.5f, 101f) };
		GameObject[] far = { Put (floor.obj_doorH, 100f, 95.5f), Put (floor.obj_doorV, 113.5f, 100f) };
		Play.Run ("wait 1", Play.Click (2, clicked.transform.position));
		Assert.DoesNotContain (clicked, Engine.Scene);
		Assert.DoesNotContain (touching, Engine.Scene);
		Assert.Contains (apart, Engine.Scene);
		Color open = near[0].GetComponent<scr_door> ().openColor;
		Assert.All (near, d => Assert.Equal (open, d.GetComponent<Renderer> ().material.color));
		Assert.All (far, d => Assert.NotEqual (open, d.GetComponent<Renderer> ().material.color));
	}

	[Fact]
	public void EnemyStatsAddUpAndItsVelStaysInTheLevelsRange ()
	{
		Game.Build ();
		for (int i = 1; i < 50; i++) Play.Run ("press upLvl");
		GameObject prefab = Play.Room.obj_roomSlab.GetComponent<scr_roomSlab> ().obj_enemy;
		// 200 enemies are placed on a row at y −5, away from each other.
		for (int i = 0; i < 200; i++) Object.Instantiate (prefab, new Vector3 (-i, -5f, 0f), Quaternion.identity);
		// One frame runs each enemy's Start before its stats are read.
		Play.Run ("wait 1");
		foreach (scr_enemy e in Play.Named ("obj_enemy").Select (go => go.GetComponent<scr_enemy> ())) {
			int[] stats = { e.AP, e.AD, e.Ag, e.RP, e.RD, e.HP };
			Assert.All (stats, s => Assert.True (s >= 0));
			Assert.Equal (e.maxStatsSumIni, stats.Sum ());
			// Integer division gives 2 + 50 / 5 = 12 at level 50.
			Assert.InRange (e.Vel, 1, 2 + 50 / 5);
			Assert.InRange (e.rng, 0, 1);
		}
	}
}
