using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the game's first values, no saved settings, no input and a new scene.
/// </summary>
public abstract class SceneTest
{
	static readonly FieldInfo[] statics = typeof(StaticVariables).GetFields();
	static readonly object[] firstValues = System.Array.ConvertAll(statics, field => field.GetValue(null));

	protected SceneTest()
	{
		for (int i = 0; i < statics.Length; i++)
		{
			statics[i].SetValue(null, firstValues[i]);
		}
		PlayerPrefs.DeleteAll();
		Host.touches.Clear();
		Host.mouseButtonsDown.Clear();
		Host.mouseButtonsUp.Clear();
		Host.keysDown.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.LoadLevel("Game");
	}

	protected static GameObject Sound(string name) => new GameObject(name).AddComponent<AudioSource>().gameObject;
}
