/*
 * Checks how the Game scene starts from saved prefs. A new game with ResetData 1 types its story
 * letter by letter: one click completes the current line and the next click begins another. It
 * keeps the UI and tap counting off until the story ends and wipes earlier flags and counts.
 * ResetData 0 resumes from the Bak keys, and ResetData -1 copies the Debug keys into the save
 * first.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StartTests
{
	[Fact]
	public void NewGameTypesTheStoryThenStartsCounting()
	{
		Start("Game", RuntimePlatform.LinuxPlayer, ("ResetData", 1), ("Language", 0), ("TapCount", 9), ("NazoFlag3", 1));
		// Adds a TapArea object with an Image under the UI root before the first click.
		GameObject tapArea = new GameObject("TapArea");
		tapArea.transform.SetParent(Script<GuiManager>().UIRootObj.transform);
		tapArea.AddComponent<UnityEngine.UI.Image>();
		Do("wait 0.6");
		// After 0.6 seconds only part of the first line is shown; one click completes it and the
		// next starts the second line.
		Assert.StartsWith("私", Story());
		Assert.NotEqual("私は、脱出ゲームが\n大好きな小学生。", Story());
		Do("click", "wait 0.05");
		Assert.Equal("私は、脱出ゲームが\n大好きな小学生。", Story());
		Do("click", "wait 0.05");
		Assert.StartsWith("い", Story());
		Assert.False(Script<GuiManager>().UIRootObj.activeSelf);
		Assert.False(Script<GuiManager>().isTapStart);

		FinishStory();
		GuiManager gui = Script<GuiManager>();
		Assert.True(gui.UIRootObj.activeSelf);
		Assert.True(gui.isTapStart);
		// Flag 3 and TapCount 9 from before are reset to 0 by the new game.
		Assert.Equal(0, Flag(3));
		Assert.Equal(0, PlayerPrefs.GetInt("NazoFlag3", -1));
		Assert.Equal(0, gui.TapCount);
		// After the story a click counts as one tap, saved to TapCountBak, and at least one second
		// of play time is stored.
		Do("click", "wait 1.5");
		Assert.Equal("Tap : 1", gui.TapText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("TapCountBak", 0));
		Assert.True(PlayerPrefs.GetFloat("TimeCount", 0) >= 1);
	}

	[Fact]
	public void ResumeRestoresRoomAndCountersFromBakKeys()
	{
		// NazoFlag0 says room 0 but NazoFlagBak0 says 5 and room 5 loads; NazoFlag7 hides -7 and
		// shows B in room 9.
		Start("Game", RuntimePlatform.LinuxPlayer, ("ResetData", 0), ("Language", 1),
			("NazoFlag0", 0), ("NazoFlagBak0", 5), ("NazoFlag7", 1), ("TapCountBak", 7), ("HintCount", 3));
		Do("wait 0.6", "click", "wait 0.05");
		Assert.Equal("Somebody locked you\nin the classroom.", Story());
		GuiManager gui = Script<GuiManager>();
		Assert.Equal(5, Flag(0));
		Assert.True(gui.RoomObj[5].activeSelf);
		Assert.False(gui.RoomObj[0].activeSelf);
		Assert.True(Room(9, "B").activeSelf);
		Assert.False(UI(9, "-7").activeSelf);
		Assert.Equal("Tap : 7", gui.TapText.text);
		Assert.Equal("Hint : 3", Script<HintScript>().HintText.text);
		FinishStory();
		// The room UI switches on only once the story ends.
		Assert.True(gui.RoomUIObj[5].activeSelf);
		Assert.False(gui.RoomUIObj[0].activeSelf);
	}

	[Fact]
	public void DebugSeedCopiesTheDebugKeysIntoTheSave()
	{
		// DebugNazoFlag0 3 overrides NazoFlag0 2, and each Debug value lands in both the live and
		// the Bak keys.
		Start("Game", RuntimePlatform.LinuxPlayer, ("ResetData", -1), ("Language", 1),
			("NazoFlag0", 2), ("DebugNazoFlag0", 3), ("DebugNazoFlag7", 1), ("DebugTapCountBak", 6), ("DebugHintCount", 2));
		Do("wait 0.6", "click", "wait 0.05");
		Assert.Equal("Somebody locked you\nin the classroom.", Story());
		Assert.Equal(3, Flag(0));
		Assert.Equal(3, PlayerPrefs.GetInt("NazoFlagBak0", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("NazoFlag7", 0));
		Assert.False(UI(9, "-7").activeSelf);
		Assert.Equal("Tap : 6", Script<GuiManager>().TapText.text);
		Assert.Equal(6, PlayerPrefs.GetInt("TapCount", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("HintCountBak", 0));
		Assert.True(Script<GuiManager>().RoomObj[3].activeSelf);
	}
}
