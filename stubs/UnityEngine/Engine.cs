// Stand-in for the Unity engine's player loop (not Unity): it builds the registered scenes and runs their
// frames as the engine does, sending Awake, Start, Update, LateUpdate, due Invoke calls and OnApplicationQuit
// to the scripts by name, private ones too.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> roots = new List<GameObject>();
		public static bool quit;
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static string pending;
		static bool building;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Call(Component c, string methodName)
		{
			string key = c.GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			// As in the engine, a script's exception is logged and the frame goes on.
			try { if (m != null && !c.destroyed) m.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		// Awake for the components of an object in the running scene, as it becomes active.
		internal static void Wake(GameObject go)
		{
			if (building || go.transform == null || !go.activeInHierarchy) return;
			Transform top = go.transform;
			while (top.parent != null) top = top.parent;
			if (!roots.Contains(top.gameObject)) return;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
		}

		static List<MonoBehaviour> Behaviours()
		{
			var all = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray()) all.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
			return all;
		}

		// Runs one frame; true when it ended by loading a scene.
		public static bool Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Objects made by a Start get theirs in the same frame.
			List<MonoBehaviour> all;
			bool starting;
			do
			{
				starting = false;
				all = Behaviours();
				foreach (MonoBehaviour b in all) if (!b.started && Live(b)) { b.started = starting = true; Call(b, "Start"); }
			} while (starting);
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "Update");
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
			foreach (var due in invokes.ToArray())
				if (due.Item3 <= Time.time && invokes.Remove(due) && !due.Item1.destroyed) Call(due.Item1, due.Item2);
			if (pending == null) return false;
			foreach (GameObject root in roots.ToArray()) Object.Destroy(root);
			Application.loadedLevelName = pending;
			pending = null;
			building = true;
			scenes[Application.loadedLevelName]();
			building = false;
			foreach (GameObject root in roots.ToArray()) Wake(root);
			return true;
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			quit = true;
		}
	}
}
