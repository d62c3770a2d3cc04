/*
 * Exercises the hint button through the Play helpers. Each test resumes a saved game in room 0
 * with chosen prefs, finds the live HintScript and sends it button calls as host commands. It then
 * checks the hint's texts, counters, panels and saved prefs. The first test covers counting and
 * paging on a desktop platform, and the second covers the case where every tracked flag is already
 * set. The third covers Android, where the hint waits on a rewarded video whose success or failure
 * decides whether the panel opens and music is muted.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class HintTests
{
	[Fact]
	public void HintButtonCountsAndPagesTheFirstUnsolvedPuzzlesHint()
	{
		// Resume also appends NazoFlag0 with the room, here 0; HintCount starts at 4, so one push
		// is expected to show 5.
		Resume(0, RuntimePlatform.LinuxPlayer, ("Language", 1), ("NazoFlag8", 1), ("NazoFlag20", 1), ("HintCount", 4));
		HintScript hint = Script<HintScript>();
		// Rereads the panel's Text on every call, so each assertion sees the text left by the
		// latest command.
		string text() { return hint.HintPanelTextObj.GetComponent<UnityEngine.UI.Text>().text; }
		Do("call HintScript.PushHintButton");
		Assert.Equal("Hint : 5", hint.HintText.text);
		// Both the live key and its Bak copy must hold the new count.
		Assert.Equal(5, PlayerPrefs.GetInt("HintCount", 0));
		Assert.Equal(5, PlayerPrefs.GetInt("HintCountBak", 0));
		// With NazoFlag8 and NazoFlag20 set, the test expects hint level 2, opened on page one of
		// three with no previous button.
		Assert.Equal(2, hint.HintLevel);
		Assert.True(hint.HintPanel.activeSelf);
		Assert.Equal("1/3", hint.PageText.text);
		Assert.Equal("Check the colored pencils on the desk.", text());
		Assert.False(hint.PreButton.activeSelf);

		// Two next presses reach page 3, which hides the next button and shows the third panel
		// object; one previous press then hides it again.
		Do("call HintScript.PushNextButton", "call HintScript.PushNextButton");
		Assert.Equal("3/3", hint.PageText.text);
		Assert.Equal("Get the coin!", text());
		Assert.False(hint.NextButton.activeSelf);
		Assert.True(hint.HintPanelObj[2].activeSelf);
		Do("call HintScript.PushPreButton");
		Assert.Equal("2/3", hint.PageText.text);
		Assert.False(hint.HintPanelObj[2].activeSelf);
		Assert.True(hint.NextButton.activeSelf);

		// A push straight after closing does nothing and the count stays 5; after 0.02 seconds a
		// push counts (6) and reopens the panel.
		Do("call HintScript.CloaseHint", "call HintScript.PushHintButton");
		Assert.False(hint.HintPanel.activeSelf);
		Assert.Equal("Hint : 5", hint.HintText.text);
		Do("wait 0.02", "call HintScript.PushHintButton");
		Assert.Equal("Hint : 6", hint.HintText.text);
		Assert.True(hint.HintPanel.activeSelf);
	}

	[Fact]
	public void WithEveryPuzzleSolvedTheHintButtonShowsNothingAndGivesTapsBack()
	{
		// All these flags are set to 1, so no tracked puzzle counts as unsolved.
		int[] tracked = { 3, 6, 8, 9, 10, 11, 12, 15, 17, 19, 20, 21, 22 };
		Resume(0, RuntimePlatform.LinuxPlayer, tracked.Select(f => ("NazoFlag" + f, 1)).ToArray());
		HintScript hint = Script<HintScript>();
		Do("call HintScript.PushHintButton", "wait 0.02");
		// Level -1 is the no-hint case: the panel stays shut and, after the short wait, tapping is
		// handed back to GuiManager.
		Assert.Equal(-1, hint.HintLevel);
		Assert.False(hint.HintPanel.activeSelf);
		Assert.True(Script<GuiManager>().isTapStart);
	}

	[Fact]
	public void OnPhonesTheHintComesThroughTheRewardedVideo()
	{
		// PlayBGM 0 here and 1 below show that music is muted for the video only when it was on.
		Resume(0, RuntimePlatform.Android, ("PlayBGM", 0));
		HintScript hint = Script<HintScript>();
		GuiManager gui = Script<GuiManager>();
		Do("call HintScript.PushHintButton");
		// The panel opens at level 0 since no flags are set.
		Assert.True(Logged("ad reward video shown"));
		Assert.True(hint.HintPanel.activeSelf);
		Assert.Equal(0, hint.HintLevel);
		Assert.False(gui.BGMAudioSource.mute);

		Resume(0, RuntimePlatform.Android, ("PlayBGM", 1));
		Do("call HintScript.PushHintButton");
		Assert.True(Script<HintScript>().HintPanel.activeSelf);
		Assert.True(Script<GuiManager>().BGMAudioSource.mute);

		// Defaults again, but the next video is forced to fail: the panel stays closed, the
		// failure notice shows and music is not left muted.
		Resume(0, RuntimePlatform.Android);
		GameObject.Find("AdfurikunMovieRewardUtility").GetComponent<AdfurikunMovieRewardUtility>().failNextPlay = true;
		Do("call HintScript.PushHintButton");
		Assert.False(Script<HintScript>().HintPanel.activeSelf);
		Assert.True(Script<UnityAds>().RewardFailedObj.activeSelf);
		Assert.False(Script<GuiManager>().BGMAudioSource.mute);
	}
}
