// Stand-in for the Unity player itself: the host program's side of the engine (scene registry, prefabs,
// boot, the frame loop, scene loading, input presses and a record of outside requests).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 1f / 30f;

		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static int pendingScene = -1;
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static int prefabDepth;
		internal static bool building;

		public static int SceneIndex { get; private set; }
		public static string SceneName => scenes.TryGetValue(SceneIndex, out var s) ? s.name : "";
		/// <summary>Every live scene object, active or not (kept ones included), in creation order.</summary>
		public static IEnumerable<GameObject> Objects => objects.ToArray();
		/// <summary>The device's language: the machine's (the culture LANG sets), Unknown where the enum lacks it.</summary>
		public static SystemLanguage SystemLanguage { get; set; } = MachineLanguage();
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>What the game asked of the world outside (URLs, screenshots, social...).</summary>
		public static List<string> Records { get; } = new List<string>();
		/// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
		public static List<Exception> Errors { get; } = new List<Exception>();

		static SystemLanguage MachineLanguage()
		{
			var culture = System.Globalization.CultureInfo.CurrentUICulture;
			while (!culture.Parent.Equals(System.Globalization.CultureInfo.InvariantCulture)) culture = culture.Parent;
			return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
		}

		public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

		/// <summary>A prefab asset: the root and every GameObject made in build stay outside the scene.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			prefabDepth++;
			try
			{
				var root = new GameObject(name);
				build?.Invoke(root);
				return root;
			}
			finally { prefabDepth--; }
		}

		public static void RegisterResource(string name, Object asset) => Resources.registered[name] = asset;

		/// <summary>Starts afresh: no objects, time 0, PlayerPrefs read from file, then builds the scene.</summary>
		public static void Boot(int sceneIndex = 0)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			destroys.Clear();
			pendingScene = -1;
			pendingOps.Clear();
			Scheduler.Clear();
			Resources.cache.Clear();
			Time.Reset();
			// Scripts format and parse numbers culture-invariant, as in the Unity player; only systemLanguage is the machine's.
			System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			PlayerPrefs.Load();
			Input.Clear();
			Records.Clear();
			Errors.Clear();
			BuildScene(sceneIndex);
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (Component c in Components())
					if (c.enableCalled && !c.started && !c.destroyed) { any = true; c.started = true; Messages.Send(c, "Start"); }
				if (!any) break;
			}
			if (Time.timeScale > 0f) Send("FixedUpdate");
			Send("Update");
			Scheduler.RunCoroutines();
			Scheduler.RunInvokes();
			Send("LateUpdate");
			foreach (Component c in Components())
			{
				if (c.destroyed || !c.go.activeInHierarchy || c is Behaviour b && !b.enabled) continue;
				try { c.EngineUpdate(); }
				catch (Exception e) { Report(e); }
			}
			for (int i = 0; i < destroys.Count;)
			{
				if (destroys[i].due > Time.now + 1e-6) { i++; continue; }
				Object obj = destroys[i].obj;
				destroys.RemoveAt(i);
				DestroyNow(obj, true);
			}
			if (pendingScene >= 0) LoadPending();
			Input.Clear();
		}

		/// <summary>Runs ceil(seconds / FrameTime) frames.</summary>
		public static void Wait(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>The next frame sees a mouse (and touch) press.</summary>
		public static void PressMouse() => Input.mousePressed = true;

		/// <summary>Adds a record of an outside request and prints it.</summary>
		public static void Record(string record)
		{
			Records.Add(record);
			Console.WriteLine("[engine] " + record);
		}

		static List<Component> Components() => objects.SelectMany(g => g.components).ToList();

		static void Send(string message)
		{
			foreach (Component c in Components())
				if (c.started && c.enableCalled && !c.destroyed) Messages.Send(c, message);
		}

		internal static void Register(GameObject go)
		{
			if (prefabDepth > 0) go.asset = true;
			else objects.Add(go);
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogException(e);
		}

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.now + t));

		/// <summary>Destroys now: OnDisable and OnDestroy (if callbacks), then the object compares equal to null.</summary>
		internal static void DestroyNow(Object obj, bool callbacks)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.asset && prefabDepth == 0) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
				List<GameObject> all = LifeCycle.Hierarchy(go);
				if (callbacks)
				{
					if (go.activeInHierarchy) LifeCycle.ActiveChanged(go, false);
					foreach (GameObject g in all)
						foreach (Component c in g.components.ToArray())
							if (c.awoken && !c.destroyed) Messages.Send(c, "OnDestroy");
				}
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
				if (callbacks)
				{
					LifeCycle.Disable(c);
					if (c is MonoBehaviour mb) Scheduler.StopCoroutines(mb, null);
					if (c.awoken) Messages.Send(c, "OnDestroy");
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>Asks for a scene load at the end of the frame (the last request wins).</summary>
		internal static AsyncOperation RequestLoad(int index)
		{
			var op = new AsyncOperation();
			if (!scenes.ContainsKey(index))
			{
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return op;
			}
			pendingScene = index;
			pendingOps.Add(op);
			return op;
		}

		static void LoadPending()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go, true);
			BuildScene(index);
			foreach (AsyncOperation o in pendingOps) o.isDone = true;
			pendingOps.Clear();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed) Messages.Send(c, "OnLevelWasLoaded", index, true);
		}

		/// <summary>Runs the scene's builder with Awake deferred, then Awake/OnEnable in creation order.</summary>
		static void BuildScene(int index)
		{
			if (!scenes.TryGetValue(index, out var scene)) throw new ArgumentException("No scene registered with build index " + index);
			SceneIndex = index;
			building = true;
			try { scene.build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) LifeCycle.Awaken(c);
		}
	}
}
