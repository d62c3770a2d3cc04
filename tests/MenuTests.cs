/*
 * Checks two menu scenes and one delayed orientation call. The Inter test starts that scene on
 * Android and expects an interstitial after a short wait. It then presses the store button once
 * per platform to see which store page opens, and returns to Title. The HowTo test opens the pages
 * in English, walks right and left through two pages while the finger animation runs, and closes
 * them. It then reloads Title in two more languages to check the first page's text.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void InterPlaysTheInterstitialAndLinksToTitleAndStore()
	{
		Start("Inter", RuntimePlatform.Android);
		Do("wait 0.02");
		Assert.True(Logged("ad interstitial shown"));
		Do("call InterScript.PushApButton");
		Assert.True(Logged("open URL https://play.google.com/store/apps/developer?id=Example+Games"));
		// Switching platform mid-scene makes the same button open the other store's page.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Do("call InterScript.PushApButton");
		Assert.True(Logged("open URL https://itunes.apple.com/us/developer/example-games/id0000000000"));
		// Starting in landscape shows that loading the title sets portrait at once, before the
		// scene change that follows the 0.02 second wait.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Do("call InterScript.SetLoadTitle");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.True(Logged("sound inter0"));
		Do("wait 0.02");
		Assert.Equal("Title", Engine.SceneName);
	}

	[Fact]
	public void HowToPagesOpenInTheSavedLanguageAndAnimate()
	{
		Start("Title", RuntimePlatform.LinuxPlayer, ("Language", 1));
		Do("wait 0.02");
		HowToScript howTo = Script<HowToScript>();
		Assert.False(howTo.HowToRootObj.activeSelf);
		Do("call HowToScript.PushHowToButton");
		Assert.True(Logged("sound title0"));
		Assert.False(howTo.StartMenuObj.activeSelf);
		Assert.Equal("Tap the room\nto look around.", howTo.HowToText[0].text);
		Assert.Equal("1/2", howTo.PageText.text);
		Assert.False(howTo.LeftButtonObj.activeSelf);
		// YubiImage[1] is expected active after 0.45 seconds of animation.
		Do("wait 0.45");
		Assert.True(howTo.YubiImage[1].activeSelf);

		Do("call HowToScript.PushRightButton");
		Assert.Equal("2/2", howTo.PageText.text);
		Assert.False(howTo.RightButtonObj.activeSelf);
		Assert.True(howTo.BGImageObj[1].activeSelf);
		Do("wait 0.6");
		// After 0.6 seconds on page two, YubiImageRoot1's x must lie between -300 and -100 and
		// differ from -300, so it has moved.
		Assert.InRange(howTo.YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition.x, -300f, -100f);
		Assert.NotEqual(-300f, howTo.YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition.x);

		Do("call HowToScript.PushLeftButton");
		Assert.Equal("1/2", howTo.PageText.text);
		Assert.True(howTo.RightButtonObj.activeSelf);
		Do("call HowToScript.PushCloseButton");
		Assert.True(howTo.StartMenuObj.activeSelf);
		Assert.False(howTo.HowToRootObj.activeSelf);
		// Closing stops the animation: whatever YubiImage[1] shows at close is still shown one
		// second later.
		bool finger = howTo.YubiImage[1].activeSelf;
		Do("wait 1");
		Assert.Equal(finger, howTo.YubiImage[1].activeSelf);

		// Language 0 gives the Japanese text and Language 2 an empty first page.
		Start("Title", RuntimePlatform.LinuxPlayer, ("Language", 0));
		Do("wait 0.02", "call HowToScript.PushHowToButton");
		Assert.Equal("部屋をタップして\n調べよう。", Script<HowToScript>().HowToText[0].text);
		Start("Title", RuntimePlatform.LinuxPlayer, ("Language", 2));
		Do("wait 0.02", "call HowToScript.PushHowToButton");
		Assert.Equal("", Script<HowToScript>().HowToText[0].text);
	}

	[Fact]
	public void PortraitIsSetOneSecondLater()
	{
		Resume(0);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// The orientation change is delayed: still landscape at 0.9 seconds, portrait by 1.1.
		Do("call HintScript.ScreenOrientationPortrait", "wait 0.9");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Do("wait 0.2");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
	}
}
