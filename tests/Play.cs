using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host's scenes the way the example program does, one test at a time.</summary>
static class Play
{
	static Play()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "EscapeClassroomTests");
		Engine.Out = TextWriter.Null;
	}

	/// <summary>Clears the saved game, sets the given prefs and platform, and loads the scene.</summary>
	public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Application.platform = platform;
		Engine.Lines.Clear();
		Engine.Errors.Clear();
		Host.Start(scene);
	}

	/// <summary>A saved game resumed in the given room, its story clicked through.</summary>
	public static void Resume(int room, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, params (string key, int value)[] prefs)
	{
		Start("Game", platform, prefs.Append(("NazoFlag0", room)).ToArray());
		FinishStory();
	}

	/// <summary>Clicks through the story text until the room buttons are back.</summary>
	public static void FinishStory()
	{
		for (int i = 0; i < 80 && !Script<GuiManager>().isMove; i++) Do("click", "wait 0.1");
		Assert.True(Script<GuiManager>().isMove);
	}

	/// <summary>Runs host commands; no script may have thrown meanwhile.</summary>
	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
		Assert.Empty(Engine.Errors);
	}

	public static T Script<T>() where T : MonoBehaviour { return Engine.Scripts.OfType<T>().First(); }

	public static GameObject Room(int room, string child) { return Script<GuiManager>().RoomObj[room].transform.Find(child).gameObject; }
	public static GameObject UI(int room, string child) { return Script<GuiManager>().RoomUIObj[room].transform.Find(child).gameObject; }
	public static int Flag(int i) { return Script<ChangeRoom>().NazoFlag[i]; }
	public static string Story() { return GameObject.Find("Story").GetComponent<UnityEngine.UI.Text>().text; }
	public static bool Logged(string line) { return Engine.Lines.Contains(line); }
}
