/*
 * Plays a reward movie on request and reacts to the status that comes back. On the first Update it
 * finds the object named AdfurikunMovieRewardUtility and hands it this game object as its source
 * object. PushAdsense finds that object again and asks it to play. On FINISH the callback closes
 * the native ad, opens a hint and may unmute the background music. On ERROR it shows the
 * reward-failed object and may unmute the music.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AdfuriTest : MonoBehaviour {
	private enum SCENE_STATE
	{
		MAIN,
		QUIT_WAIT,
		QUIT,
		END
	}

	public HintScript LinkHintScript;
	public UnityAds LinkUnityAds;
	public GuiManager LinkGuiManager;
	public ChangeRoom LinkChangeRoom;
	public SetNativeAd LinkSetNativeAd;

	private int test_num = 0;
	
	private SCENE_STATE sceneState;
	
	private bool initialized = false;
	public Text DebugText;
	void Update()
	{
		// Registration runs once. If the utility object is absent, it is skipped and not retried,
		// because the flag is already set.
		if (!initialized)
		{
			initialized = true;
			
			GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
			
			if(rewardObject != null){
				AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
				
				rewardUtil.setMovieRewardSrcObject(gameObject);
			}
		}
		// QUIT_WAIT moves to QUIT, and QUIT moves to END, on successive frames; MAIN and END stay
		// as they are.
		switch (sceneState)
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState = SCENE_STATE.END;
			break;
		case SCENE_STATE.END:
			break;
		}
	}
	
	public void PushAdsense()
	{
		
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		
		if (rewardObject != null) {
			AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
			rewardUtil.playMovieReward ();
		}
		
	}
	
	void MovieRewardCallback(ArrayList vars)
	{
		// vars holds the status, the user id and the message in that order. Each cast throws if
		// that item has another type.
		int status = (int) vars[0];
		string userID = (string)vars[1];
		string msg = (string)vars[2];
		
		switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus) status) {
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
				
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
			
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:

				LinkSetNativeAd.ColseNativeAd();
				LinkHintScript.OpenHint();
				SetMovieRewardEnd();

				break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR:

				SetMovieRewardFailed();

				break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
				
				break;
		}
	}
	
	/// <summary>
	/// Unmuting depends on PlayBGM being 0; any other value leaves the BGM source's mute as it is.
	/// </summary>
	public void SetMovieRewardEnd(){
				if(LinkGuiManager.PlayBGM == 0){
				LinkGuiManager.BGMAudioSource.mute = false;
			}
		}
	/// <summary>
	/// Shows the failure object first, then applies the same PlayBGM check as SetMovieRewardEnd.
	/// </summary>
	public void SetMovieRewardFailed(){
				LinkUnityAds.RewardFailedObj.SetActive(true);
				if(LinkGuiManager.PlayBGM == 0){
			LinkGuiManager.BGMAudioSource.mute = false;
				}
			}
}
