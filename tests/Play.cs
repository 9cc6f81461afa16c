// What the tests share: the example's own scene, driven by typed commands as a user would.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test builds into one shared static scene, so parallel test runs are switched off above.
/// </summary>
static class Play
{
	public static scr_gameStats Stats { get { return GameObject.Find ("obj_gameController").GetComponent<scr_gameStats> (); } }

	// The scene's room prefab, as the corridor prefab holds it.
	public static scr_room Room { get { return Stats.obj_floor.GetComponent<scr_floor> ().obj_room.GetComponent<scr_room> (); } }

	public static void Run (params string[] commands)
	{
		foreach (string c in commands) Game.Run (c);
	}

	public static GameObject[] Named (string prefix)
	{
		return Engine.Scene.Where (go => go.name.StartsWith (prefix)).ToArray ();
	}

	// Frames until no corridor is still growing; the objects that each frame adds go to the check, if there is one.
	public static void Grow (System.Action<GameObject[]> check = null)
	{
		var seen = new System.Collections.Generic.HashSet<GameObject> (Engine.Scene);
		// After 5000 frames the final assertion fails instead of looping on.
		for (int i = 0; i < 5000 && Engine.Scene.Any (go => go.GetComponent<scr_floor> () != null); i++) {
			Game.Run ("wait 1");
			// seen.Add is true only for objects not met before, so each frame passes just its new
			// ones.
			if (check != null) check (Engine.Scene.Where (seen.Add).ToArray ());
		}
		Assert.DoesNotContain (Engine.Scene, go => go.GetComponent<scr_floor> () != null);
	}

	// A new game at this level, played until a room has fog and enemies, and grown to its end.
	public static void DungeonWithEnemies (int level)
	{
		Game.Build ();
		for (int i = 1; i < level; i++) Game.Run ("press upLvl");
		for (int tries = 0; tries < 20; tries++) {
			Run ("press play");
			Grow ();
			if (Named ("obj_roomFog").Length > 0 && Named ("obj_enemy").Length > 0) return;
			Run ("key Escape", "wait 1");
		}
		Assert.Fail ("no room with enemies in 20 dungeons");
	}

	// A door of the room centred at c: half a step out from the middle of one of its sides.
	public static bool DoorOf (GameObject go, Vector3 c)
	{
		// A door at the middle of a side of the 5 by 5 room is 2.5 from c on one axis and 0 on the
		// other; halves are exact in float.
		return go.tag == "WD" && System.Math.Abs (go.transform.position.x - c.x) + System.Math.Abs (go.transform.position.y - c.y) == 2.5f;
	}

	public static string Click (int button, Vector3 p)
	{
		return "click " + button + " " + p.x.ToString (System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}
}
