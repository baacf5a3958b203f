// Stands in for the Unity engine, which can't run here: input, screen, time, logging, levels,
// saved settings and resources as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount => Host.touches.Count;
		public static Vector3 mousePosition => Host.mousePosition;

		public static Touch GetTouch(int index) => Host.touches[index];

		public static bool GetMouseButtonDown(int button) => Host.mouseButtonsDown.Contains(button);

		public static bool GetMouseButtonUp(int button) => Host.mouseButtonsUp.Contains(button);

		public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
	}

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		static List<string> levels = new List<string>();
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static string openedURL { get; private set; }

		/// <summary>
		/// A name gets the next index the first time it is loaded.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			LoadLevel(levels.IndexOf(name));
		}

		/// <summary>
		/// Ends the current scene; the host builds the next one.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.EndScene();
			loadedLevel = index;
			loadedLevelName = levels[index];
			Debug.Log("LoadLevel " + loadedLevelName);
		}

		/// <summary>
		/// Only records and prints the address: nothing is fetched here.
		/// </summary>
		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));

		/// <summary>
		/// Reads the Resources folder beside the build output: a .png gives a Sprite, a .prefab a
		/// GameObject that is not part of the scene until instantiated, a missing path null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (systemTypeInstance.IsAssignableFrom(typeof(Sprite)) && File.Exists(file + ".png"))
			{
				return new Sprite { name = name };
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
			{
				return new GameObject(name, false);
			}
			return null;
		}
	}
}
