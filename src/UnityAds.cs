using UnityEngine;

public class UnityAds : MonoBehaviour {
	public GameObject RewardFailedObj;
	public GuiManager LinkGuiManager;
	public AdfuriTest LinkAdfuriTest;

	/// <summary>
	/// Mutes the music for the rewarded video; the reward callbacks in AdfuriTest unmute it.
	/// </summary>
	public void SetAdfuri(){
		LinkGuiManager.BGMAudioSource.mute = true;
		LinkAdfuriTest.PushAdsense();
	}
}
