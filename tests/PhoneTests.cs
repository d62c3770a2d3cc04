/*
 * Covers the phone-only paths, a native video ad and the share sheet. NativeView finds the ad view
 * by object name so its position, size and playing state can be read after each step. The native
 * ad test changes display density and screen dpi, and a finally block restores both so later tests
 * run on the defaults. The share test plants a stale image file, then checks that resuming removes
 * it and that sharing writes a new screenshot before the share is logged.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class PhoneTests
{
	static AdfurikunMovieNativeAdViewUtility NativeView()
	{
		return GameObject.Find("AdfurikunMovieNativeAdViewUtility").GetComponent<AdfurikunMovieNativeAdViewUtility>();
	}

	[Fact]
	public void NativeAdLoadsThenPlaysInRoomOneOnlyAndIsDisposed()
	{
		// Density 2 on Android gives a 648 by 365 view at (162, 720); dpi 320 on iPhone below
		// gives 432 by 243 at (54, 240).
		AndroidJavaObject.DisplayDensity = 2f;
		try {
			Start("Game", RuntimePlatform.Android, ("NazoFlag0", 1), ("Kaizou", 1));
			AdfurikunSampleC sample = GameObject.Find("AdfuriNative").GetComponent<AdfurikunSampleC>();
			// Cleared by hand so the check after 1.1 seconds proves the load set it again.
			sample._readyNative = false;
			AdfurikunMovieNativeAdViewUtility view = NativeView();
			Do("wait 1.1");
			Assert.True(sample._readyNative);
			Assert.True(Logged("ad native loaded"));
			Do("wait 1");
			Assert.Equal((162f, 720f, 648, 365), (view.x, view.y, view.width, view.height));
			Do("wait 1");
			Assert.True(view.playing);

			// The ad plays in room 1 only: moving to room 2 stops it, returning restarts it within
			// 1.6 seconds, and opening puzzle panel 0 stops it again.
			FinishStory();
			Do("call GuiManager.PushButton UIRoot/1/2", "wait 0.5");
			Assert.False(view.playing);
			Do("call GuiManager.PushButton UIRoot/2/1", "wait 1.6");
			Assert.True(view.playing);
			Do("call PuzzleScript.PushPanelOpenButton 0");
			Assert.False(view.playing);
			Do("call SetNativeAd.QuitNativeAd");
			Assert.False(view.loaded);

			Screen.dpi = 320f;
			Start("Game", RuntimePlatform.IPhonePlayer, ("NazoFlag0", 1));
			Do("wait 3.1");
			Assert.Equal((54f, 240f, 432, 243), (view.x, view.y, view.width, view.height));
			Assert.True(view.playing);

			// In room 2 no ad plays, even after 2.1 seconds.
			Start("Game", RuntimePlatform.Android, ("NazoFlag0", 2));
			Do("wait 2.1");
			Assert.False(view.playing);
		} finally {
			AndroidJavaObject.DisplayDensity = 1f;
			Screen.dpi = 160f;
		}
	}

	[Fact]
	public void ShareSendsAFreshScreenshotOnPhonesOnly()
	{
		string image = Path.Combine(Application.persistentDataPath, "image.png");
		File.WriteAllText(image, "old");
		Resume(0, RuntimePlatform.Android);
		// Resuming alone removes the old file.
		Assert.False(File.Exists(image));
		Do("call SocialCon.SetShare", "wait 0.5");
		Assert.True(File.Exists(image));
		Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("share"));
		// The share is logged only after a further delay and names the new file with its byte
		// size.
		Do("wait 0.6");
		Assert.Contains("share text \"\" url \"\" image " + image + " (" + new FileInfo(image).Length + " bytes)", Engine.Lines);

		// On desktop neither a screenshot nor a share is logged.
		Resume(0);
		Do("call SocialCon.SetShare", "wait 1.5");
		Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("share") || l.StartsWith("screenshot"));
	}
}
