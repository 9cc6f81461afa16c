// Plain stand-in for the Unity engine: the values, maths, time, input, physics and attributes that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z;

		public static Quaternion identity { get { return new Quaternion (); } }
		/// <summary>
		/// Euler only stores the three angles as x, y and z, while Unity converts them into a
		/// rotation quaternion that also has a w part.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { x = x, y = y, z = z }; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString () { return string.Format ("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public enum KeyCode { A, D, E, Q, S, W, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Mathf
	{
		// Redondea al par en los medios, como el motor.
		public static int RoundToInt (float f) { return (int)Math.Round (f, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		private static readonly System.Random rng = new System.Random ();

		// min incluido, max excluido; min cuando max <= min.
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	// Lo que el anfitrión ha puesto para este frame.
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		internal static int mouseButton = -1;
		internal static float scrollWheel;

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return mouseButton == button; }
		/// <summary>
		/// Only "Mouse ScrollWheel" reads input here, and every other axis name gives 0. Unity
		/// instead reads its configured axes, such as Horizontal, from the keys.
		/// </summary>
		public static float GetAxis (string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0f; }
	}

	public static class Physics
	{
		// Los colliders de objetos activos que la esfera toca.
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			// Colliders are tested as axis-aligned boxes from min to max, while Unity tests the
			// collider's actual shape.
			return Engine.Colliders ().Where (c => {
				Vector3 lo = c.min, hi = c.max;
				float dx = position.x - Math.Clamp (position.x, lo.x, hi.x);
				float dy = position.y - Math.Clamp (position.y, lo.y, hi.y);
				float dz = position.z - Math.Clamp (position.z, lo.z, hi.z);
				return dx * dx + dy * dy + dz * dz <= radius * radius;
			}).ToArray ();
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
