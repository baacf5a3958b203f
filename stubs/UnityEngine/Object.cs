// Stands in for the Unity engine, which can't run here: the scene objects and components the game's
// scripts call, behaving as Unity does for them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its components into the scene, the copies now belonging to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.layer = source.layer;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					clone.components.Add(component.CopyTo(clone));
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.SetActive(source.activeSelf);
			return clone;
		}

		public static void Destroy(Object obj, float t)
		{
			Host.destroys.Add(new Host.Pending { target = obj, due = Time.time + t });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.GetComponent(type);

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
			{
				behaviour.started = false;
			}
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		/// <summary>
		/// Runs the routine up to its first yield now; the frame call resumes it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Pending { owner = this, routine = routine });
		}

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>
		/// An object outside the scene, as a loaded prefab is until it is instantiated.
		/// </summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			this.inScene = inScene;
			if (inScene)
			{
				scene.Add(this);
			}
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Collider collider => GetComponent<Collider>();

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Finds an active object of the current scene by name.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(g => g.active && g.name == name);

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, private ones included, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				Host.Send(component, methodName, value);
			}
		}
	}
}
