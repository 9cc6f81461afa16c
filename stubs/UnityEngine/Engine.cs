// Plain stand-in for the Unity engine: the host's side, in one place. It keeps the scene, takes a prefab out of it
// and runs one frame with the input that the host gives: Start, OnMouseOver, Update (newest object first), then the destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Object> destroyed = new List<Object> ();

		public static IReadOnlyList<GameObject> Scene { get { return scene; } }

		// Una escena nueva y vacía.
		public static void Clear ()
		{
			scene.Clear ();
			destroyed.Clear ();
			Input.held.Clear ();
		}

		// Un prefab es un GameObject que queda fuera de la escena.
		public static GameObject Prefab (GameObject go)
		{
			scene.Remove (go);
			return go;
		}

		// Un frame: keys son las teclas mantenidas; las que no lo estaban en el frame anterior cuentan como pulsadas.
		public static void Frame (float deltaTime, KeyCode[] keys = null, int mouseButton = -1, Vector3? mousePoint = null, float scroll = 0f)
		{
			HashSet<KeyCode> now = new HashSet<KeyCode> (keys ?? new KeyCode[0]);
			Input.down = new HashSet<KeyCode> (now.Except (Input.held));
			Input.held = now;
			Input.mouseButton = mouseButton;
			Input.scrollWheel = scroll;
			Time.deltaTime = deltaTime;

			for (int i = 0; i < scene.Count; i++) {
				if (!scene[i].activeSelf) continue;
				foreach (MonoBehaviour b in scene[i].components.OfType<MonoBehaviour> ().ToList ()) {
					if (!b.started) {
						b.started = true;
						Call (b, "Start");
					}
				}
			}
			if (mousePoint.HasValue) {
				Vector3 p = mousePoint.Value;
				Collider hit = Colliders ().Where (c => c.min.x <= p.x && p.x <= c.max.x && c.min.y <= p.y && p.y <= c.max.y)
					.OrderBy (c => c.min.z).FirstOrDefault ();
				if (hit != null)
					foreach (MonoBehaviour b in hit.gameObject.components.OfType<MonoBehaviour> ().Where (b => b.started).ToList ())
						Call (b, "OnMouseOver");
			}
			// El motor no fija un orden entre objetos: aquí el más nuevo se actualiza primero.
			foreach (GameObject go in Enumerable.Reverse (scene.ToList ()))
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().Where (b => b.started).ToList ())
					if (go.activeSelf) Call (b, "Update");
			foreach (Object o in destroyed) {
				if (o is GameObject) scene.Remove ((GameObject)o);
				else if (o is Component) ((Component)o).gameObject.components.Remove ((Component)o);
			}
			destroyed.Clear ();
		}

		// Los colliders de los objetos activos de la escena.
		internal static IEnumerable<Collider> Colliders ()
		{
			return scene.Where (go => go.activeSelf).SelectMany (go => go.components.OfType<Collider> ());
		}

		// Los métodos de los scripts son privados: se llaman por reflexión; una excepción se imprime y el frame sigue.
		private static void Call (MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
