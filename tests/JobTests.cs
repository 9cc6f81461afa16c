// One test for each thing the game does, through the example's scene and the scripts in src/Assets.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// This reads the Text of the active scene object with that name.
	/// </summary>
	static string TextOf (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }

	[Fact]
	public void LevelButtonsChangeTheLevelAndItsText ()
	{
		Game.Build ();
		// From level 1 this is 1 + 3 − 1 = 3.
		Play.Run ("press upLvl", "press upLvl", "press upLvl", "press downLvl");
		Assert.Equal (3, Play.Stats.dungeonLevel);
		Assert.Equal ("3", TextOf ("txt_lvl"));
	}

	[Fact]
	public void PlayerButtonsChangeThePlayersAndTheirText ()
	{
		Game.Build ();
		// From one player this is 1 + 2 − 1 = 2.
		Play.Run ("press upPlayer", "press upPlayer", "press downPlayer");
		Assert.Equal (2, Play.Stats.numberOfPlayers);
		Assert.Equal ("2", TextOf ("txt_players"));
	}

	[Fact]
	public void PlayGrowsADungeonFromTheSpawn ()
	{
		Game.Build ();
		// 49 presses take level 1 to level 50.
		for (int i = 1; i < 50; i++) Play.Run ("press upLvl");
		Play.Run ("press upPlayer", "press play");
		scr_gameStats gs = Play.Stats;
		GameObject cam = GameObject.Find ("obj_mainCam");
		Vector3 spawn = Play.Named ("obj_spawn").Single ().transform.position;
		Assert.True (gs.playing);
		Assert.Null (GameObject.Find ("Play"));
		Assert.NotNull (GameObject.Find ("txt_game"));
		Assert.Equal (cam.GetComponent<scr_cam> ().colorGameBg, Camera.main.backgroundColor);
		// The camera starts centred on the spawn in x and y.
		Assert.Equal ((spawn.x, spawn.y), (cam.transform.position.x, cam.transform.position.y));
		Assert.Equal (gs.accessibleWorldSizeX, cam.GetComponent<scr_cam> ().WorldSizeX);
		Assert.Equal (2, Play.Named ("obj_player").Length);
		int first = Play.Named ("obj_floor").Length;
		// A tile that has built its room builds no corridor after it: a corridor's father is one step back from it,
		// a room's builder half a step back from its door.
		var roomBuilders = new System.Collections.Generic.HashSet<(int, int)> ();
		(int, int) Cell (Vector3 p) { return (Mathf.RoundToInt (p.x), Mathf.RoundToInt (p.y)); }
		// Grow passes each frame's newly added objects to this check until no corridor is left.
		Play.Grow (added => {
			foreach (scr_floor f in added.Select (go => go.GetComponent<scr_floor> ()).Where (f => f != null)) {
				int d = f.fatherDirection;
				// ((2−d)%2, (1−d)%2) is the step toward the father; C# % keeps the sign. So d 0
				// gives (0,1), 1 gives (1,0), 2 gives (0,−1) and 3 gives (−1,0).
				Assert.DoesNotContain (Cell (f.transform.position - new Vector3 ((2 - d) % 2, (1 - d) % 2, 0f)), roomBuilders);
			}
			foreach (GameObject room in added.Where (go => go.GetComponent<scr_room> () != null)) {
				Vector3 door = added.Single (go => Play.DoorOf (go, room.transform.position)).transform.position;
				// The door is 2.5 from the room centre, and 0.2 of that vector puts the builder
				// 0.5 further out. A room at (10,10) with a door at (12.5,10) marks cell (13,10).
				roomBuilders.Add (Cell (door + (door - room.transform.position) * 0.2f));
			}
		});
		Assert.True (Engine.Scene.Count (go => go.tag == "W") > first + 3);
	}

	[Fact]
	public void KeysAndWheelPanAndZoomTheCamera ()
	{
		Game.Build ();
		Play.Run ("press play");
		Transform cam = GameObject.Find ("obj_mainCam").transform;
		Vector3 start = cam.position;
		Play.Run ("key D", "key W", "key Q");
		// Each key is pressed in its own frame: D and W move one unit each, and Q zooms from 6 to
		// 5.
		Assert.Equal ((start.x + 1f, start.y + 1f, 5f), (cam.position.x, cam.position.y, Camera.main.orthographicSize));
		Play.Run ("key LeftArrow", "key DownArrow", "scroll -1");
		// LeftArrow and DownArrow undo the pan, and a scroll of −1 returns the size to 6.
		Assert.Equal ((start.x, start.y, 6f), (cam.position.x, cam.position.y, Camera.main.orthographicSize));
	}

	[Fact]
	public void MiddleClickOnFogRevealsTheRoomAndOpensItsDoor ()
	{
		Play.DungeonWithEnemies (30);
		GameObject fog = Play.Named ("obj_roomFog").First ();
		Vector3 c = fog.transform.position;
		GameObject[] doors = Engine.Scene.Where (go => Play.DoorOf (go, c)).ToArray ();
		// The middle button hits the fog, whose box sits nearest the camera.
		Play.Run (Play.Click (2, c));
		Assert.DoesNotContain (fog, Engine.Scene);
		Assert.NotEmpty (doors);
		Assert.All (doors, d => Assert.Equal (d.GetComponent<scr_door> ().openColor, d.GetComponent<Renderer> ().material.color));
	}

	[Fact]
	public void LeftClickOnAnEnemyShowsItsStatsAndSelectsIt ()
	{
		Play.DungeonWithEnemies (30);
		scr_enemy e = Play.Named ("obj_enemy").First ().GetComponent<scr_enemy> ();
		// The middle click clears the fog over the enemy first, so that the left click reaches the
		// enemy.
		Play.Run (Play.Click (2, e.transform.position), Play.Click (0, e.transform.position));
		Assert.Equal (new[] { "AP: " + e.AP, "AD: " + e.AD, "Ag: " + e.Ag, "RP: " + e.RP, "RD: " + e.RD, "HP: " + e.HP, e.rng == 1 ? "Ranged" : "Melee", (e.rng == 1 ? "Vel/Rng: " : "Vel: ") + e.Vel },
			new[] { "txt_ap", "txt_ad", "txt_ag", "txt_rp", "txt_rd", "txt_hp", "txt_rng", "txt_vel" }.Select (TextOf));
		Assert.Equal (e.SelectedEnemy, e.GetComponent<Renderer> ().material.color);
		// Enemies with the same stats as the selected one cannot be told apart by their labels, so
		// they are not checked.
		foreach (scr_enemy other in Play.Named ("obj_enemy").Select (go => go.GetComponent<scr_enemy> ()))
			if (new[] { other.AP, other.AD, other.Ag, other.RP, other.RD, other.HP, other.rng, other.Vel }.SequenceEqual (new[] { e.AP, e.AD, e.Ag, e.RP, e.RD, e.HP, e.rng, e.Vel }) == false)
				Assert.Equal (other.normalEnemy, other.GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void EachClickScriptRemovesItsObjectOnItsOwnButtonOnly ()
	{
		Game.Build ();
		scr_room room = Play.Room;
		scr_roomSlab slab = room.obj_roomSlab.GetComponent<scr_roomSlab> ();
		GameObject[] prefabs = { slab.obj_chest, slab.obj_enemy, room.obj_roomFloor };
		for (int button = 0; button < 3; button++) {
			// Each object sits at its own spot, 10 units from the next, so no click reaches
			// another.
			Vector3 at = new Vector3 (-10f * (button + 1), -10f, 0f);
			GameObject go = (GameObject)Object.Instantiate (prefabs[button], at, Quaternion.identity);
			// The other two buttons, for example 1 and 2 for the chest, must leave the object in
			// place.
			Play.Run (Play.Click ((button + 1) % 3, at), Play.Click ((button + 2) % 3, at));
			Assert.Contains (go, Engine.Scene);
			Play.Run (Play.Click (button, at));
			Assert.DoesNotContain (go, Engine.Scene);
		}
	}

	[Fact]
	public void EscapeClearsTheDungeonAndPlayGrowsANewOne ()
	{
		Play.DungeonWithEnemies (30);
		// Destroys take effect at the end of a frame, so one more frame runs before the check.
		Play.Run ("key Escape", "wait 1");
		Assert.DoesNotContain (Engine.Scene, go => go.tag == "W" || go.tag == "W2" || go.tag == "WD");
		Assert.NotNull (GameObject.Find ("Play"));
		Assert.Equal (GameObject.Find ("obj_mainCam").GetComponent<scr_cam> ().colorMenuBg, Camera.main.backgroundColor);
		Play.Run ("press play", "wait 10");
		Assert.Single (Play.Named ("obj_spawn"));
		Assert.True (Play.Named ("obj_floor").Length > 4);
	}
}
