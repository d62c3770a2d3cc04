// The host: does Unity's part for the scripts and no more. It loads a scene, runs its frames and
// feeds it the input that a player's taps and keys and the scene's buttons would give.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	public static class Host
	{
		/// <summary>
		/// Set on the first Start and never cleared, so a second Start makes no second set of ad
		/// objects.
		/// </summary>
		static bool adsMade;

		/// <summary>Loads the first scene; the ad objects are made once, before it, and kept across loads.</summary>
		public static void Start(string scene)
		{
			// Scenes.Build is handed to the engine before the first LoadScene below, and Build's
			// own ArgumentException covers unknown scene names.
			Engine.SceneBuilder = Scenes.Build;
			if (!adsMade) {
				adsMade = true;
				new GameObject("AdfuriNative").AddComponent<AdfurikunSampleC>();
				// Each ad utility type gets its own object, named after the type, and
				// DontDestroyOnLoad keeps it alive through every later load command.
				foreach (Type t in new[] { typeof(AdfurikunMovieRewardUtility), typeof(AdfurikunMovieInterstitialUtility), typeof(AdfurikunMovieNativeAdViewUtility) }) {
					GameObject go = new GameObject(t.Name);
					go.AddComponent(t);
					UnityEngine.Object.DontDestroyOnLoad(go);
				}
			}
			Engine.LoadScene(scene);
		}

		/// <summary>Carries out one command line.</summary>
		public static void Run(string line)
		{
			// Splits into at most three words, so the third keeps its inner spaces: "call A.B x y"
			// gives "call", "A.B" and "x y". RemoveEmptyEntries stops doubled spaces from making
			// blank words.
			string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped.
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0]) {
			case "pref":
				PlayerPrefs.SetInt(w[1], int.Parse(w[2], CultureInfo.InvariantCulture));
				break;
			case "load":
				Engine.LoadScene(w[1]);
				break;
			case "platform":
				// Enum.Parse throws ArgumentException on an unknown name, which Program's loop
				// reports before it reads the next line.
				Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
				break;
			case "click":
				// Press and release each get a frame of their own, so the down and the up are seen
				// in different frames.
				Input.MouseButtonDown(0);
				Engine.Frame();
				Input.MouseButtonUp(0);
				Engine.Frame();
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(w[1]));
				Engine.Frame();
				break;
			case "call":
				// Without a third word Call looks for a parameterless method; with one, for a
				// one-parameter method.
				Call(w[1], w.Length > 2 ? w[2] : null);
				break;
			case "wait":
				// Invariant culture makes "0.5" read the same under every locale.
				Engine.RunSeconds(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command: " + line);
			}
		}

		/// <summary>What a button wired in the scene does: calls a public method of the scene's script.</summary>
		public static void Call(string target, string arg)
		{
			// The target is "Script.Method": the part before the dot matches a script's type name,
			// the part after it a method name.
			string[] parts = target.Split('.');
			// When the scene holds several scripts of one type, only the first in Engine.Scripts
			// is used.
			MonoBehaviour script = Engine.Scripts.FirstOrDefault(b => b.GetType().Name == parts[0]);
			if (script == null) throw new ArgumentException("no script " + parts[0] + " in the scene");
			// The method is chosen by name and parameter count only. GetMethods lists public
			// methods, and the first match in its order wins.
			MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (method == null) throw new ArgumentException("no method " + target);
			object[] args = arg == null ? null : new[] { Argument(method.GetParameters()[0].ParameterType, arg) };
			Engine.Invoke(script, method, args);
		}

		/// <summary>
		/// Turns the command's text into the parameter's type. An int or a string is read directly.
		/// Any other type names an active object found by GameObject.Find. A PointerEventData
		/// carries that object as its press raycast's hit.
		/// </summary>
		static object Argument(Type type, string arg)
		{
			if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
			if (type == typeof(string)) return arg;
			// The lookup comes before the type checks, so an unknown name is reported as a missing
			// object even when the type is also unsupported.
			GameObject go = GameObject.Find(arg);
			if (go == null) throw new ArgumentException("no active object " + arg);
			if (type == typeof(GameObject)) return go;
			if (type == typeof(PointerEventData)) return new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = go } };
			throw new ArgumentException("cannot pass " + arg + " as " + type.Name);
		}

		static void Show()
		{
			Engine.Log("scene " + Engine.SceneName);
			ChangeRoom changeRoom = Engine.Scripts.OfType<ChangeRoom>().FirstOrDefault();
			if (changeRoom != null && changeRoom.NazoFlag != null) Engine.Log("room " + changeRoom.NazoFlag[0]);
			// Only panels active in the hierarchy are listed, so a panel under a hidden parent is
			// left out.
			Engine.Log("panels " + string.Join(", ", Scenes.Panels.Where(p => p && p.activeInHierarchy).Select(p => p.name)));
			ItemBox itemBox = Engine.Scripts.OfType<ItemBox>().FirstOrDefault();
			if (itemBox != null && itemBox.BoxItemNum != null) Engine.Log("item box " + string.Join(" ", itemBox.BoxItemNum));
			// Empty and inactive texts are skipped, and newlines are escaped so each text stays on
			// one log line.
			foreach (Text t in Scenes.Texts.Where(t => t && t.gameObject.activeInHierarchy && t.text.Length > 0))
				Engine.Log("text " + t.name + ": " + t.text.Replace("\n", "\\n"));
		}
	}
}
