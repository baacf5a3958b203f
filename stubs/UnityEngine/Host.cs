// Stands in for the Unity engine's host, which can't run here: the state a device would give the
// engine, set by the example or a test, and the call that runs one frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static HashSet<int> mouseButtonsUp = new HashSet<int>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Pending> routines = new List<Pending>();
		internal static List<Pending> destroys = new List<Pending>();

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public Object target;
			public float due;
		}

		/// <summary>
		/// Start once for each behaviour not yet started, Update, LateUpdate, then the due Invokes,
		/// coroutines and Destroys; then time moves on and this frame's button and key events end.
		/// </summary>
		public static void Frame()
		{
			List<GameObject> objects = new List<GameObject>(GameObject.scene);
			foreach (string message in new[] { "Start", "Update", "LateUpdate" })
			{
				foreach (GameObject go in objects)
				{
					foreach (Component component in go.components.ToArray())
					{
						MonoBehaviour behaviour = component as MonoBehaviour;
						if (behaviour == null || !go.inScene || !go.activeSelf || behaviour.started != (message != "Start"))
						{
							continue;
						}
						behaviour.started = true;
						Send(behaviour, message, null);
					}
				}
			}
			foreach (Pending call in Due(invokes))
			{
				Send(call.owner, call.method, null);
			}
			routines.RemoveAll(r => !r.owner.gameObject.inScene || !r.owner.gameObject.activeSelf);
			foreach (Pending routine in Due(routines))
			{
				Step(routine);
			}
			foreach (Pending destroy in Due(destroys))
			{
				if (destroy.target is GameObject go)
				{
					go.inScene = false;
					GameObject.scene.Remove(go);
				}
				else
				{
					Component component = (Component)destroy.target;
					component.gameObject.components.Remove(component);
				}
			}
			Time.time += Time.deltaTime;
			mouseButtonsDown.Clear();
			mouseButtonsUp.Clear();
			keysDown.Clear();
		}

		static List<Pending> Due(List<Pending> pending)
		{
			List<Pending> due = pending.FindAll(p => p.due <= Time.time);
			pending.RemoveAll(due.Contains);
			return due;
		}

		internal static void Step(Pending routine)
		{
			if (routine.routine.MoveNext())
			{
				WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
				routine.due = Time.time + (wait != null ? wait.seconds : 0f);
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Ends the current scene: its objects leave Find and their pending calls are dropped.
		/// </summary>
		internal static void EndScene()
		{
			GameObject.scene.ForEach(go => go.inScene = false);
			GameObject.scene.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
		}

		internal static void Send(object target, string method, object value)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				object[] args = info.GetParameters().Length == 0 ? null : new[] { value };
				info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
