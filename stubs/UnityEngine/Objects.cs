// Plain stand-in for the Unity engine: the scene's objects and components that the game's scripts call, and no more.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Clona un GameObject con una copia de cada componente y lo pone en la escena.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Any original that is not a GameObject throws an InvalidCastException here; Unity
			// clones any Object.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.SetActive (source.activeSelf);
			// The rotation argument is ignored, and no child objects are copied, unlike Unity.
			clone.transform.position = position;
			foreach (Component c in source.components)
				clone.components.Add (c.CloneFor (clone));
			return clone;
		}

		// Se hace efectivo al final del frame, como en el motor.
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any tag string is accepted, unlike Unity, which throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (go => go.active && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.scene.Where (go => go.active && go.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }

		internal virtual Component CloneFor (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component { }

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();

		internal override Component CloneFor (GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor (owner);
			r.material = new Material { color = material.color };
			return r;
		}
	}

	// Una caja alrededor de la posición del objeto; de tamaño unidad salvo que la escena le dé otro.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Camera : Component
	{
		public Color backgroundColor;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = Engine.scene.FirstOrDefault (g => g.activeSelf && g.tag == "MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}
}
