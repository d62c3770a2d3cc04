// Stand-in for Unity's plain data types and static services: Vector2, Vector3, Color, Mathf, Time,
// Input, Screen, Application and PlayerPrefs. Only the members that src/ uses, plus the setters the
// host needs to play the device's part. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public enum KeyCode { None, A, Escape }

	/// <summary>Input for the current frame, set by the host and cleared when the frame ends.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<int> buttonsDown = new HashSet<int>();
		static readonly HashSet<int> buttonsUp = new HashSet<int>();

		public static Vector3 mousePosition { get; set; }
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }

		/// <summary>A key pressed (and held) for the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void MouseButtonDown(int button) { buttonsDown.Add(button); }
		public static void MouseButtonUp(int button) { buttonsUp.Add(button); }

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			buttonsUp.Clear();
		}
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		/// <summary>The pretend screen's dots per inch; 160, one pixel per dp, by default.</summary>
		public static float dpi { get; set; } = 160;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.AutoRotation;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application
	{
		static string dataPath;

		/// <summary>Set by the host; a desktop player by default.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		/// <summary>An existing folder; the host may point it elsewhere before the first scene.</summary>
		public static string persistentDataPath
		{
			get
			{
				dataPath = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "EscapeClassroom");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static void OpenURL(string url) { Engine.Log("open URL " + url); }
		public static void Quit() { Engine.Log("quit"); }

		/// <summary>Written at the end of the frame as a blank placeholder PNG; a relative name is
		/// taken from the working folder on desktops and from persistentDataPath on phones.</summary>
		public static void CaptureScreenshot(string filename)
		{
			bool phone = platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
			Engine.QueueScreenshot(Path.Combine(phone ? persistentDataPath : Directory.GetCurrentDirectory(), filename));
		}
	}

	/// <summary>Kept in a file under persistentDataPath, written at the end of each frame that changed it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static bool dirty;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void DeleteAll() { Values.Clear(); dirty = true; }

		static void Set(string key, string value)
		{
			Values[key] = value;
			dirty = true;
		}

		/// <summary>Writes the file now if anything changed; the player loop calls it each frame.</summary>
		public static void Flush()
		{
			if (!dirty) return;
			dirty = false;
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
