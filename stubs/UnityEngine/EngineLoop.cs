// Stand-in for the Unity engine: the player loop (scene load, Awake/Start, FixedUpdate with physics,
// Update, LateUpdate, OnGUI, OnDestroy at Destroy and scene load, quit). The host drives it frame by frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static bool loading;
		static string pendingLevel;
		static float fixedTime;
		public static float frameDelta = 1f / 60f;
		public static bool quitRequested;
		public static int frameCount;

		// A fresh start of the player: its clocks begin at zero.
		public static void ResetClock()
		{
			frameCount = 0;
			fixedTime = 0f;
			Time.time = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0f;
		}

		public static void LoadScene(string name, Action build)
		{
			scenes[name] = build;
			// Every object goes on a scene load, so nothing persists as Unity's DontDestroyOnLoad
			// objects do.
			foreach (var b in behaviours.ToArray()) Destroying(b);
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear();
			Time.timeSinceLevelLoad = 0f;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (var b in behaviours.ToArray()) Awaken(b);
		}
		internal static void LoadLevel(string name) { pendingLevel = name; }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour b)
			{
				behaviours.Add(b);
				if (!loading) Awaken(b);
			}
		}
		internal static void Activated(GameObject go)
		{
			foreach (var b in go.GetComponentsInChildren<MonoBehaviour>()) Awaken(b);
		}
		internal static void Enabled(Behaviour b)
		{
			if (b is MonoBehaviour m) Awaken(m);
		}
		static void Awaken(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled) Call(b, "OnEnable");
		}

		// A behaviour that has awoken hears OnDestroy once, before it is gone.
		static void Destroying(Object obj)
		{
			if (obj is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
		}

		/// <summary>
		/// Takes effect at once, while Unity's Object.Destroy waits until after the current Update
		/// loop.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			Destroying(obj);
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (var c in go.components) { Destroying(c); c.destroyed = true; }
				foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c && c.gameObject != null)
			{
				c.gameObject.components.Remove(c);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = (type, name);
			if (methods.TryGetValue(key, out var found)) return found;
			MethodInfo m = null;
			for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			methods[key] = m;
			return m;
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			var m = FindMethod(c.GetType(), name);
			if (m == null) return;
			// An IEnumerator Start or other message is only invoked, so its body never runs,
			// unlike Unity, which starts it as a coroutine.
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

		static void Each(string name)
		{
			foreach (var b in behaviours.ToArray()) if (Live(b)) Call(b, name);
		}

		public static void Frame()
		{
			frameCount++;
			Time.unscaledDeltaTime = frameDelta;
			Time.realtimeSinceStartup += frameDelta;
			Time.deltaTime = frameDelta * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			foreach (var b in behaviours.ToArray())
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }

			float frameDeltaTime = Time.deltaTime;
			// Catches up with no Time.maximumDeltaTime cap, unlike Unity.
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDeltaTime;

			if (Input.GetMouseButtonDown(0)) Physics.MouseDown();
			Each("Update");
			Each("LateUpdate");
			GUI.BeginFrame();
			var gui = new List<MonoBehaviour>();
			foreach (var b in behaviours.ToArray()) if (Live(b) && FindMethod(b.GetType(), "OnGUI") != null) gui.Add(b);
			gui.Sort((a, b) => a.guiDepth != b.guiDepth ? a.guiDepth.CompareTo(b.guiDepth) : behaviours.IndexOf(a).CompareTo(behaviours.IndexOf(b)));
			// OnGUI runs once a frame here, while Unity calls it once per GUI event, several times
			// a frame.
			foreach (var b in gui) { GUI.depth = 0; Call(b, "OnGUI"); b.guiDepth = GUI.depth; }
			Input.EndFrame();

			if (pendingLevel != null && scenes.TryGetValue(pendingLevel, out var build))
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level, build);
			}
		}

		public static void Quit()
		{
			Each("OnApplicationQuit");
			quitRequested = true;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
	}
}
