// Stand-in for the Unity player loop: the host (example/) hands it scenes and drives its frames.
// Awake when a script is added to an active object (or when its object is first activated, or at
// the end of a scene load), Start before the script's first Update, Update each frame while the
// object is active, coroutines resumed after Update, end-of-frame work last, then a scene load that
// a script asked for. Every outward effect is one line through Log. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<string> screenshots = new List<string>();
		static bool loading;
		static string pendingScene;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Where the outward-effect lines go besides Lines; the console by default.</summary>
		public static TextWriter Out = Console.Out;
		public static readonly List<string> Lines = new List<string>();
		/// <summary>Exceptions thrown by the scripts' messages and coroutines, logged and passed, as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static string SceneName { get; private set; }
		public static int FrameCount { get; private set; }

		public static void Log(string line)
		{
			Lines.Add(line);
			Out.WriteLine(line);
		}

		internal static void Error(string message) { Errors.Add(new Exception(message)); Log("error: " + message); }

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder
		/// makes the new ones, and the scripts on active objects wake.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in roots.ToList())
				if (!go.keepOnLoad) Destroy(go);
			coroutines.RemoveAll(c => c.owner.destroyed);
			SceneName = name;
			loading = true;
			try { SceneBuilder(name); } finally { loading = false; }
			foreach (MonoBehaviour b in behaviours.ToList()) WakeIfActive(b);
		}

		internal static void RequestScene(string name)
		{
			Log("load scene " + name);
			pendingScene = name;
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Frame()
		{
			FrameCount++;
			Time.time = (float)(FrameCount / 60.0);
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.destroyed && !b.started && b.awoken && b.gameObject.activeInHierarchy) {
					b.started = true;
					Message(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.destroyed && b.started && b.gameObject.activeInHierarchy) Message(b, "Update");
			foreach (Coroutine c in coroutines.ToList()) {
				if (c.done || c.frame >= FrameCount || c.routine.Current is WaitForEndOfFrame) continue;
				if (c.routine.Current is WaitForSeconds && Time.time < c.resumeAt) continue;
				Step(c);
			}
			foreach (string path in screenshots) WritePlaceholderPng(path);
			screenshots.Clear();
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.routine.Current is WaitForEndOfFrame) Step(c);
			coroutines.RemoveAll(c => c.done);
			PlayerPrefs.Flush();
			Input.EndFrame();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>The live scripts, in the order they were added.</summary>
		public static IEnumerable<MonoBehaviour> Scripts { get { return behaviours.Where(b => !b.destroyed); } }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
			} catch (Exception e) {
				c.done = true;
				Errors.Add(e);
				Log("error: " + e);
				return;
			}
			c.frame = FrameCount;
			if (c.routine.Current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b) {
				behaviours.Add(b);
				if (!loading) WakeIfActive(b);
			}
		}

		internal static void Activated(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Transform t in go.transform.Descendants())
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) WakeIfActive(b);
		}

		static void WakeIfActive(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Message(b, "Awake");
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			((RectTransform)copy.transform).anchoredPosition = ((RectTransform)original.transform).anchoredPosition;
			copy.SetActive(original.activeSelf);
			if (parent != null) copy.transform.SetParent(parent);
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component cc = c.Copy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour b) { b.awoken = false; b.started = false; }
				copy.components.Add(cc);
			}
			foreach (Transform child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform);
			foreach (Component c in copy.components) Added(c);
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go) {
				foreach (Transform t in go.transform.Descendants().ToList())
					foreach (Component c in t.gameObject.components) { c.destroyed = true; t.gameObject.destroyed = true; }
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				behaviours.RemoveAll(b => b.destroyed);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.RemoveAll(b => b.destroyed);
			}
		}

		internal static void QueueScreenshot(string path) { screenshots.Add(path); }

		static void WritePlaceholderPng(string path)
		{
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
			Log("screenshot " + path);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		static void Message(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(b, m, null);
		}

		/// <summary>Calls a script's method as Unity does: an exception it throws is logged and passed.</summary>
		public static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Errors.Add(e.InnerException);
				Log("error: " + e.InnerException);
			}
		}
	}
}
