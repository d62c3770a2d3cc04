/*
 * Drives a native ad on Android and iPhone only, through the AdfurikunSampleC component on the
 * scene object named AdfuriNative. It requests a load when _readyNative is false, then calls
 * SetSet, SetPlay, SetHide or Setdispose with waits between the calls. Start runs the timed show
 * sequence, which plays the ad only when LinkChangeRoom.NazoFlag[0] is 1 and hides it otherwise.
 * The other public methods let outside code show, hide or dispose of the ad directly.
 */
using UnityEngine;
using System.Collections;

public class SetNativeAd : MonoBehaviour {

	public  GuiManager LinkGuiManager;
	public ChangeRoom LinkChangeRoom;

	// Use this for initialization
	void Start () {

		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
			SetNativeSet();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void    SetNativeSet(){
		//ネイティブアド表示
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
		StartCoroutine(CoPlayNativeAd());
		}
	
	}

	/// <summary>
	/// Waits one second before looking up the ad object, one second after any load request, and one
	/// second between SetSet(0) and SetPlay.
	/// </summary>
	IEnumerator    CoPlayNativeAd(){

		yield return new WaitForSeconds (1);


		GameObject AdfuriNativeObj = GameObject.Find("AdfuriNative");

		// When AdfuriNative is not in the scene, the coroutine ends with no ad call.
		if(AdfuriNativeObj != null){
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC>();


			if(LinkAdfurikunSampleC._readyNative == false){
				LinkAdfurikunSampleC.SetLoad();

			}

			yield return new WaitForSeconds (1.0f);

			if(LinkChangeRoom.NazoFlag[0] ==1){
				LinkAdfurikunSampleC.SetSet(0);

				yield return new WaitForSeconds(1);

				LinkAdfurikunSampleC.SetPlay();

			}else{
				LinkAdfurikunSampleC.SetHide ();
			}
		}
	
	}


	/// <summary>
	/// Passes a straight to SetSet. It does not load or play the ad.
	/// </summary>
	public void DebugSetPlayNativeAd(int a){
		//ネイティブアド表示
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
			
			GameObject AdfuriNativeObj = GameObject.Find("AdfuriNative");
			if(AdfuriNativeObj != null){
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC>();
			LinkAdfurikunSampleC.SetSet(a);
			}
		}
	}

	public void SetPlayNativeAd(){
		//ネイティブアド表示
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
			StartCoroutine(CoSetPlayNativeAd());
		}
		
	}

	/// <summary>
	/// Follows the same steps as CoPlayNativeAd but starts with no wait, waits only half a second
	/// after the load, and skips the NazoFlag check, so it always ends with SetPlay.
	/// </summary>
	public IEnumerator CoSetPlayNativeAd(){
		
		
		GameObject AdfuriNativeObj = GameObject.Find("AdfuriNative");
		if(AdfuriNativeObj != null){
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC>();
			if(LinkAdfurikunSampleC._readyNative == false){
				LinkAdfurikunSampleC.SetLoad();
			}
			yield return new WaitForSeconds(0.5f);
			LinkAdfurikunSampleC.SetSet (0);
			
			yield return new WaitForSeconds(1);
			
			LinkAdfurikunSampleC.SetPlay();
		}
	}
	
	/// <summary>
	/// Has no platform check, unlike the show methods. It does nothing when AdfuriNative is
	/// missing.
	/// </summary>
	public void ColseNativeAd(){

		GameObject AdfuriNativeObj = GameObject.Find("AdfuriNative");
		if(AdfuriNativeObj != null){
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC>();

		LinkAdfurikunSampleC.SetHide ();

		}
	}


	/// <summary>
	/// Disposes of the ad through Setdispose, again only if AdfuriNative is found.
	/// </summary>
	public void QuitNativeAd(){
		GameObject AdfuriNativeObj = GameObject.Find("AdfuriNative");
		if(AdfuriNativeObj != null){
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC>();
			
			LinkAdfurikunSampleC.Setdispose();

		}
	}

}
