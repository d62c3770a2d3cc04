// Stand-in for the ad SDK's three utility components (reward video, interstitial video and native
// ad view). No ad network is reached and no ad is shown: each call is kept and written as one line
// through Engine.Log, and a play or load sends its statuses to the object that was set as the
// receiver, by SendMessage with an ArrayList of (int status, string user id, string message), as
// the SDK's callbacks arrive. Not the SDK.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { PREPARE_SUCCESS, START, FINISH, ERROR, CLOSE }

	/// <summary>Set by a test: the next play reports ERROR instead of a watched video.</summary>
	public bool failNextPlay;
	public GameObject srcObject;

	public void setMovieRewardSrcObject(GameObject obj) { srcObject = obj; }

	public void playMovieReward()
	{
		Engine.Log("ad reward video shown");
		if (failNextPlay) {
			failNextPlay = false;
			AdCallback.Send(srcObject, "MovieRewardCallback", (int)ADF_MovieStatus.ERROR);
			return;
		}
		AdCallback.Send(srcObject, "MovieRewardCallback", (int)ADF_MovieStatus.START, (int)ADF_MovieStatus.FINISH, (int)ADF_MovieStatus.CLOSE);
	}
}

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { PREPARE_SUCCESS, START, FINISH, ERROR, CLOSE }

	public GameObject srcObject;

	public void setMovieInterstitialSrcObject(GameObject obj) { srcObject = obj; }

	public void playMovieInterstitial()
	{
		Engine.Log("ad interstitial shown");
		AdCallback.Send(srcObject, "MovieInterstitialCallback", (int)ADF_MovieStatus.START, (int)ADF_MovieStatus.FINISH, (int)ADF_MovieStatus.CLOSE);
	}
}

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { SUCCESS, ERROR }

	public GameObject srcObject;
	/// <summary>What the SDK was last told: placement in pixels or dp, and the view's state.</summary>
	public float x, y;
	public int width, height;
	public bool loaded, playing, autoReload = true;

	public void setMovieNativeAdViewSrcObject(GameObject obj) { srcObject = obj; }

	public void loadMovieNativeAdView()
	{
		loaded = true;
		Engine.Log("ad native loaded");
		AdCallback.Send(srcObject, "MovieNativeAdViewCallback", (int)ADF_MovieStatus.SUCCESS);
	}

	public void setMovieNativeAdView(float x, float y, int width, int height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		Engine.Log("ad native placed at " + x + "," + y + " size " + width + "x" + height);
	}

	public void playMovieNativeAdView() { playing = true; Engine.Log("ad native shown"); }
	public void hideMovieNativeAdView() { playing = false; Engine.Log("ad native hidden"); }
	public void pauseMovieNativeAdView() { playing = false; Engine.Log("ad native paused"); }
	public void stopAutoReload() { autoReload = false; Engine.Log("ad native auto-reload off"); }
	public void startAutoReload() { autoReload = true; Engine.Log("ad native auto-reload on"); }

	public void disposeResource()
	{
		loaded = false;
		playing = false;
		Engine.Log("ad native disposed");
	}
}

static class AdCallback
{
	/// <summary>Sends each status in turn; a receiver that is not set or is gone gets nothing.</summary>
	public static void Send(GameObject receiver, string method, params int[] statuses)
	{
		foreach (int status in statuses)
			if (receiver != null) receiver.SendMessage(method, new ArrayList { status, string.Empty, string.Empty });
	}
}
