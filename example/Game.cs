// The host's part, which Unity plays in the real game: builds in code the scene and the prefabs that the scripts look up
// and instantiate, and turns each typed command into frames of the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Every command runs its frames with this deltaTime, so one frame is 0.1 s of game time.
	/// </summary>
	public const float Step = 0.1f;
	/// <summary>
	/// This is the message of the FormatException for an unknown command word; button names are
	/// matched ignoring case, so "press play" finds the "Play" button.
	/// </summary>
	public const string Usage = "commands: press upLvl|downLvl|upPlayer|downPlayer|play, key K [K ...], scroll V, click B X Y, wait N";

	// Los botones del menú y lo que hace cada uno al pulsarlo.
	static readonly Dictionary<string, Action<GameObject>> buttons = new Dictionary<string, Action<GameObject>> {
		{ "upLvl", b => b.GetComponent<scr_upLvl> ().upLvl () },
		{ "downLvl", b => b.GetComponent<scr_downLvl> ().downLvl () },
		{ "upPlayer", b => b.GetComponent<scr_upPlayer> ().upPlayer () },
		{ "downPlayer", b => b.GetComponent<scr_downPlayer> ().downPlayer () },
		{ "Play", b => GameObject.Find ("obj_gameController").GetComponent<scr_gameStats> ().generateWorld () },
	};

	/// <summary>
	/// The GameObject constructor puts the object in the scene, so it stays a scene object unless
	/// it is passed to Engine.Prefab.
	/// </summary>
	static GameObject Obj (string name, string tag, Color color)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.AddComponent<Renderer> ().material.color = color;
		return go;
	}

	/// <summary>
	/// The engine sends a click to the box under the point with the smallest min.z, so center.z
	/// sets which object is hit. Example with unit depth at z 0: the fog (size z 1, center -0.5)
	/// has min.z -1, a chest or enemy -0.5, and the room floor (center 0.5) 0, so fog beats a chest
	/// and a chest beats the floor.
	/// </summary>
	static GameObject Clickable (string name, string tag, Color color, Vector3 size, Vector3 center = default)
	{
		GameObject go = Engine.Prefab (Obj (name, tag, color));
		Collider c = go.AddComponent<Collider> ();
		c.size = size;
		c.center = center;
		return go;
	}

	/// <summary>
	/// Labels stay in the scene because the scripts and tests find them by name.
	/// </summary>
	static GameObject Label (string name, string tag, string text)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.AddComponent<Text> ().text = text;
		return go;
	}

	// La escena que Unity cargaría, y su primer frame.
	public static void Build ()
	{
		// The scene is emptied first, so a test can call Build again; held keys are cleared too,
		// or a key held from an earlier test would not count as pressed.
		Engine.Clear ();
		Vector3 unit = new Vector3 (1f, 1f, 1f);
		Color grey = new Color (0.5f, 0.5f, 0.5f), red = new Color (0.8f, 0.1f, 0.1f);

		GameObject chest = Clickable ("obj_chest", "W", new Color (0.6f, 0.4f, 0.1f), unit);
		chest.AddComponent<scr_destroyOnClickL> ();
		GameObject enemy = Clickable ("obj_enemy", "W", red, unit);
		scr_enemy e = enemy.AddComponent<scr_enemy> ();
		e.maxStatsSumIni = 20;
		e.normalEnemy = red;
		e.SelectedEnemy = new Color (1f, 0.9f, 0f);
		enemy.AddComponent<scr_destroyOnClickR> ();
		GameObject slab = Engine.Prefab (Obj ("obj_roomSlab", "W", grey));
		scr_roomSlab s = slab.AddComponent<scr_roomSlab> ();
		s.chestProbability = 5f;
		s.enemyProbability = 5f;
		s.obj_chest = chest;
		s.obj_enemy = enemy;
		// La niebla tapa las 5x5 baldosas de su sala, más cerca de la cámara que lo que hay debajo.
		GameObject fog = Clickable ("obj_roomFog", "W2", new Color (0f, 0f, 0f), new Vector3 (5f, 5f, 1f), new Vector3 (0f, 0f, -0.5f));
		fog.AddComponent<scr_roomFog> ();
		// El suelo de la sala queda debajo de lo que haya en su baldosa.
		GameObject roomFloor = Clickable ("obj_roomFloor", "W", new Color (0.9f, 0.9f, 0.9f), unit, new Vector3 (0f, 0f, 0.5f));
		roomFloor.AddComponent<scr_destroyOnClickMid> ();
		GameObject room = Engine.Prefab (Obj ("obj_room", "W", grey));
		scr_room r = room.AddComponent<scr_room> ();
		r.obj_roomSlab = slab;
		r.obj_roomFog = fog;
		r.obj_roomFloor = roomFloor;
		// doorH is thin in y (0.2) and doorV thin in x; the tests find doors by the tag "WD" and
		// expect Escape to remove it with "W" and "W2".
		GameObject doorH = Clickable ("obj_doorH", "WD", new Color (0.4f, 0.2f, 0f), new Vector3 (1f, 0.2f, 1f));
		GameObject doorV = Clickable ("obj_doorV", "WD", new Color (0.4f, 0.2f, 0f), new Vector3 (0.2f, 1f, 1f));
		foreach (GameObject door in new[] { doorH, doorV })
			door.AddComponent<scr_door> ().openColor = new Color (0.1f, 0.8f, 0.1f);
		GameObject floor = Engine.Prefab (Obj ("obj_floor", "W", grey));
		scr_floor f = floor.AddComponent<scr_floor> ();
		// The corridor prefab holds itself. Instantiate copies component fields memberwise, so
		// every clone still points at this prefab and not at the clone.
		f.obj_floor = floor;
		f.obj_room = room;
		f.obj_doorH = doorH;
		f.obj_doorV = doorV;
		f.probabilityToBuildInTheSameDirection = 60;
		// The last three probabilities add up to 100 (45 + 40 + 15).
		f.probabilityToBuildOneFloor = 45;
		f.probabilityToBuildTwoFloors = 40;
		f.probabilityToBuildARoom = 15;
		GameObject spawn = Engine.Prefab (Obj ("obj_spawn", "W", new Color (0.2f, 0.6f, 0.2f)));
		spawn.AddComponent<scr_spawn> ();
		// This makes five prefabs named obj_player1 to obj_player5, with blue going from 0.2 to
		// 1.0.
		GameObject[] players = Enumerable.Range (1, 5).Select (i => Engine.Prefab (Obj ("obj_player" + i, "W", new Color (0.2f, 0.2f, i / 5f)))).ToArray ();

		// The controller stays in the scene, since Play.Stats and the "Play" action find it by
		// name.
		scr_gameStats gs = new GameObject ("obj_gameController").AddComponent<scr_gameStats> ();
		gs.firstLvlSize = 30;
		gs.aumentoTamañoPorNivel = 0.5f;
		gs.obj_spawn = spawn;
		gs.obj_floor = floor;
		gs.obj_player1 = players[0];
		gs.obj_player2 = players[1];
		gs.obj_player3 = players[2];
		gs.obj_player4 = players[3];
		gs.obj_player5 = players[4];

		// The "MainCamera" tag makes this camera Camera.main.
		GameObject cam = new GameObject ("obj_mainCam") { tag = "MainCamera" };
		cam.transform.position = new Vector3 (0f, 0f, -10f);
		cam.AddComponent<Camera> ().orthographicSize = 6f;
		scr_cam sc = cam.AddComponent<scr_cam> ();
		sc.lateralVelocity = 1f;
		sc.upDownBelocity = 1f;
		sc.minCamSize = 3f;
		sc.maxCamSize = 10f;
		sc.colorMenuBg = new Color (0.2f, 0.3f, 0.5f);
		sc.colorGameBg = new Color (0.05f, 0.05f, 0.05f);

		// Menu objects are tagged "IM". The four buttons are bare objects that Run finds by name;
		// "Play" has no script, and its action goes to the controller.
		Label ("txt_lvl", "IM", "").AddComponent<scr_txtLvl> ();
		Label ("txt_players", "IM", "").AddComponent<scr_txtPlayer> ();
		new GameObject ("upLvl") { tag = "IM" }.AddComponent<scr_upLvl> ();
		new GameObject ("downLvl") { tag = "IM" }.AddComponent<scr_downLvl> ();
		new GameObject ("upPlayer") { tag = "IM" }.AddComponent<scr_upPlayer> ();
		new GameObject ("downPlayer") { tag = "IM" }.AddComponent<scr_downPlayer> ();
		new GameObject ("Play") { tag = "IM" };
		foreach (string stat in new[] { "txt_ap", "txt_ad", "txt_ag", "txt_rp", "txt_rd", "txt_hp", "txt_rng", "txt_vel" })
			Label (stat, "Untagged", "");
		Label ("txt_game", "GM", "Dungeon");
		// This first frame runs Start on every active script in the scene before any Update.
		Engine.Frame (Step);
	}

	// Una orden, uno o más frames con esa entrada.
	public static void Run (string line)
	{
		// A null separator array splits on any whitespace and drops empty entries; a blank line
		// runs no frame.
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
		case "press":
			// First throws when no button name matches. Find gives null once the button is gone or
			// inactive; the press is then skipped, but a frame still runs.
			string name = buttons.Keys.First (k => string.Equals (k, w[1], StringComparison.OrdinalIgnoreCase));
			GameObject button = GameObject.Find (name);
			if (button != null) buttons[name] (button);
			Engine.Frame (Step);
			break;
		case "key":
			// A key in consecutive commands counts as pressed only in the first of them. For
			// example, "key D", "key D" presses once, but "key D", "wait 1", "key D" presses
			// twice.
			Engine.Frame (Step, w.Skip (1).Select (k => Enum.Parse<KeyCode> (k, true)).ToArray ());
			break;
		case "scroll":
			Engine.Frame (Step, scroll: Number (w[1]));
			break;
		case "click":
			// Buttons are 0 left, 1 right and 2 middle; the point's z is 0, since only x and y
			// pick the collider.
			Engine.Frame (Step, mouseButton: int.Parse (w[1]), mousePoint: new Vector3 (Number (w[2]), Number (w[3]), 0f));
			break;
		case "wait":
			// N empty frames run; zero or a negative N runs none.
			for (int i = int.Parse (w[1]); i > 0; i--) Engine.Frame (Step);
			break;
		default:
			throw new FormatException (Usage);
		}
	}

	/// <summary>
	/// Invariant culture parses "2.5" the same in every locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }
}
