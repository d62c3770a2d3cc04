/*
 * Plays the endings and the ways back to the Inter scene. A key used on a door saves which ending
 * was reached and plays it through to the end panel, and the back-to-menu button, Escape, or the
 * back button pressed twice each leave for Inter.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EndingTests
{
	/// <summary>
	/// Clicks in 0.1 s steps, at most 100 times (about ten seconds of play), until the end panel
	/// shows, and fails if it never does.
	/// </summary>
	static void ClickUntilEndPanel()
	{
		GameObject endPanel = Script<EndPanelScript>().EndPanelObj;
		for (int i = 0; i < 100 && !endPanel.activeSelf; i++) Do("click", "wait 0.1");
		Assert.True(endPanel.activeSelf);
	}

	[Fact]
	public void KeyOpensADoorRunsItsEndingAndGoesBackToTheMenu()
	{
		Resume(15, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 17), ("ItemFlag17", 1));
		GuiManager gui = Script<GuiManager>();
		Do("call GuiManager.PushButton UIRoot/15/-38");
		Assert.Equal((1, 2, 2), (PlayerPrefs.GetInt("EndU", 0), PlayerPrefs.GetInt("EndM", 0), PlayerPrefs.GetInt("EndPos", 0)));
		Assert.Equal(0, Script<ItemBox>().ItemFlag[17]);
		Assert.True(gui.isEnding);
		// Escape during an ending must not raise the quit prompt, which the first assertion below
		// checks.
		Do("key Escape", "wait 1.6");
		Assert.False(gui.OuitImageObj.activeSelf);
		Assert.True(gui.EndImageObj.activeSelf);
		Assert.False(gui.EndFalsObjA.activeSelf);
		Do("wait 1.6");
		Assert.False(gui.EndImageObj.activeSelf);
		Assert.True(gui.EndImageBGObj.activeSelf);
		Do("wait 0.5", "click", "wait 0.05");
		Assert.Equal("私：\n閉じ込めるなんて\nひどいじゃない！", Story());
		ClickUntilEndPanel();

		Do("call HintScript.PushBackMenu");
		Assert.False(Script<EndPanelScript>().EndPanelObj.activeSelf);
		Assert.Equal(new Color(0, 0, 0, 1), gui.EndImageObj.GetComponent<UnityEngine.UI.Image>().color);
		Assert.Equal("black", gui.BGImageObj.GetComponent<UnityEngine.UI.Image>().sprite.name);
		// In the stub, SceneManager.LoadScene only takes effect when a frame ends, so a short wait
		// must pass before the scene name changes.
		Do("wait 0.02");
		Assert.Equal("Inter", Engine.SceneName);

		// With EndU and EndM already saved, a second door leads to ending one, which the end1
		// sprite and EndPos 1 show.
		Resume(2, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 17), ("ItemFlag17", 1), ("EndU", 1), ("EndM", 2));
		Do("call GuiManager.PushButton UIRoot/2/-39");
		Assert.Equal("end1", Script<TextController>().EndImageObj.sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("EndPos", 0));
		Do("wait 3.8", "click", "wait 0.05");
		Assert.Equal("友達：\nなんで、またやってるの？", Story());
		ClickUntilEndPanel();
	}

	[Fact]
	public void EscapeOrTheBackButtonTwiceLeavesForInter()
	{
		Resume(0);
		GuiManager gui = Script<GuiManager>();
		Do("key Escape", "wait 0.5");
		Assert.True(gui.OuitImageObj.activeSelf);
		// Half a second after Escape, the prompt's alpha is checked against the range 0.4 to 0.6,
		// not against one value.
		Assert.InRange(gui.OuitImageObj.GetComponent<UnityEngine.UI.Image>().color.a, 0.4f, 0.6f);
		Do("wait 2.6");
		Assert.False(gui.OuitImageObj.activeSelf);
		Assert.False(Logged("load scene Inter"));
		// A second Escape, one second after the first while the prompt still shows, hides the
		// native ad and leaves for Inter.
		Do("key Escape", "wait 1", "key Escape");
		Assert.True(Logged("ad native hidden"));
		Do("wait 0.02");
		Assert.Equal("Inter", Engine.SceneName);

		Resume(0, RuntimePlatform.LinuxPlayer, ("TapCount", 4));
		gui = Script<GuiManager>();
		Do("click", "call GuiManager.PushModoruButton", "wait 0.5");
		Assert.True(gui.OuitImageObj.activeSelf);
		Do("click", "call GuiManager.PushModoruButton");
		Assert.Equal("Tap : 4", gui.TapText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("TapCount", 0));
		Do("wait 0.02");
		Assert.Equal("Inter", Engine.SceneName);
	}
}
