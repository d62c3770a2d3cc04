/*
 * Shares a screenshot on Android or iPhone. It captures the screen as image.png, waits, and passes
 * empty text and URL strings with that image's path to SocialConnector.Share. Start deletes any
 * image left over from an earlier share.
 */
using UnityEngine;
using System.Collections;
using SocialConnector;
using System.IO;

namespace SocialConnector{
public class SocialCon : MonoBehaviour {

	private string text = string.Empty;
	private string URL = string.Empty;

	void Start () {
		File.Delete (imagePath);
	}
	void Update () {
	}

	/// <summary>
	/// Image path.
	/// </summary>
	private string imagePath {
		get {
			// This is the full path handed to Share. It names the same file, image.png, that the
			// capture writes.
			return Application.persistentDataPath + "/image.png";
		}
	}
	public void SetShare(){
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
			StartCoroutine (CoSetShare());
		}
		
	}

	IEnumerator CoSetShare(){

		// Passes a bare file name with no folder.
		Application.CaptureScreenshot ("image.png");

		yield return new WaitForEndOfFrame();

		// Both platform branches leave text and URL empty, so every share carries only the image.
		if(Application.platform == RuntimePlatform.Android){
			text = string.Empty;
			URL = string.Empty;
			
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			text = string.Empty;
			URL = string.Empty;
		}

		// This second, on top of the end-of-frame wait, gives the capture time to be written
		// before Share reads the file.
		yield return new WaitForSeconds(1);

		SocialConnector.Share( text, URL, imagePath );
	}

	
}
}
