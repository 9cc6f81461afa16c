// The start: reads one command a line, runs it and prints what the camera sees (the renderer's plain stand-in).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main passes each input line to Game.Run, and Render draws the active objects as characters on a
/// grid centred on the main camera.
/// </summary>
public static class Program
{
	// Un carácter por prefab, y cuál tapa a cuál.
	static readonly Dictionary<string, (int layer, char glyph)> glyphs = new Dictionary<string, (int, char)> {
		{ "obj_floor", (0, '#') }, { "obj_roomSlab", (0, '.') }, { "obj_spawn", (1, 'S') }, { "obj_roomFloor", (1, 'o') },
		{ "obj_doorH", (2, '-') }, { "obj_doorV", (2, '|') }, { "obj_chest", (3, 'c') }, { "obj_enemy", (4, 'e') },
		{ "obj_player1", (5, '1') }, { "obj_player2", (5, '2') }, { "obj_player3", (5, '3') }, { "obj_player4", (5, '4') },
		{ "obj_player5", (5, '5') }, { "obj_roomFog", (6, '~') },
	};

	public static void Main ()
	{
		Game.Build ();
		Console.Write (Render ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			try {
				Game.Run (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidOperationException) {
				Console.WriteLine (Game.Usage);
			}
			Console.Write (Render ());
		}
	}

	static string Render ()
	{
		StringBuilder sb = new StringBuilder ();
		List<GameObject> shown = Engine.Scene.Where (go => go.activeSelf).ToList ();
		sb.AppendLine (string.Join (" | ", shown.Where (go => go.GetComponent<Text> () != null).Select (go => go.name + ": " + go.GetComponent<Text> ().text)));
		Camera cam = Camera.main;
		sb.AppendLine ("camera " + cam.transform.position + " size " + cam.orthographicSize + " background " + cam.backgroundColor);

		// These are room-slab tile positions, rounded to whole numbers. The door placement below
		// uses them to tell the room side from the corridor side.
		HashSet<(int, int)> slabs = new HashSet<(int, int)> (shown.Where (go => go.name.StartsWith ("obj_roomSlab"))
			.Select (go => (Mathf.RoundToInt (go.transform.position.x), Mathf.RoundToInt (go.transform.position.y))));
		Dictionary<(int, int), (int layer, char glyph)> tiles = new Dictionary<(int, int), (int, char)> ();
		foreach (GameObject go in shown) {
			// Names such as "obj_enemy(Clone)" or "obj_enemy (1)" are cut at the first '(' or
			// space to find the key. Objects without a Renderer, or with an unlisted name, are not
			// drawn.
			if (go.GetComponent<Renderer> () == null || !glyphs.TryGetValue (go.name.Split ('(', ' ')[0], out var g)) continue;
			Vector3 p = go.transform.position;
			(int x, int y) at = (Mathf.RoundToInt (p.x), Mathf.RoundToInt (p.y));
			Color color = go.GetComponent<Renderer> ().material.color;
			scr_door door = go.GetComponent<scr_door> ();
			scr_enemy enemy = go.GetComponent<scr_enemy> ();
			if (door != null) {
				// La puerta se dibuja en la baldosa del pasillo, no en la de la sala.
				at = ((int)Math.Floor (p.x), (int)Math.Floor (p.y));
				if (slabs.Contains (at)) at = ((int)Math.Ceiling (p.x), (int)Math.Ceiling (p.y));
				// g is a copy of the table entry, so '/' for an open door or 'E' for a selected
				// enemy changes only this object's drawing.
				if (color.Equals (door.openColor)) g.glyph = '/';
			}
			if (enemy != null && color.Equals (enemy.SelectedEnemy)) g.glyph = 'E';
			int reach = go.GetComponent<scr_roomFog> () != null ? 2 : 0;
			// Fog covers a 5 by 5 square, two tiles on each side. Each tile keeps the highest
			// layer, and on equal layers the later object wins because of <=.
			for (int x = at.x - reach; x <= at.x + reach; x++)
				for (int y = at.y - reach; y <= at.y + reach; y++)
					if (!tiles.TryGetValue ((x, y), out var under) || under.layer <= g.layer) tiles[(x, y)] = g;
		}
		int cx = Mathf.RoundToInt (cam.transform.position.x), cy = Mathf.RoundToInt (cam.transform.position.y);
		// Size 5 gives rows cy+5 down to cy-5 (11 rows) and columns cx-10 to cx+10 (21 columns).
		int h = Mathf.RoundToInt (cam.orthographicSize), w = 2 * h;
		sb.AppendLine ("view x " + (cx - w) + ".." + (cx + w) + " (left to right), y " + (cy + h) + ".." + (cy - h) + " (top to bottom)");
		for (int y = cy + h; y >= cy - h; y--) {
			sb.Append ('|');
			for (int x = cx - w; x <= cx + w; x++)
				sb.Append (tiles.TryGetValue ((x, y), out var t) ? t.glyph : ' ');
			sb.AppendLine ("|");
		}
		return sb.ToString ();
	}
}
