/*
 * Plays an interstitial on start through a utility object found by name in the scene. It also
 * offers buttons to return to the title scene in portrait and to open a store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InterScript : MonoBehaviour {
	public AudioClip[] AudioClipSound;

	// Use this for initialization
	void Start () {
		SetInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetLoadTitle(){
		Screen.orientation = ScreenOrientation.Portrait;
		PlaySound(0,1f);
		SceneManager.LoadScene("Title");
	}

	public void SetInterstitial(){
		// Looking the object up by name means no ad plays, and no error occurs, when it is absent.
		GameObject obj = GameObject.Find("AdfurikunMovieInterstitialUtility");
		if(obj!=null){
			AdfurikunMovieInterstitialUtility util = obj.GetComponent<AdfurikunMovieInterstitialUtility> ();
			util.playMovieInterstitial ();
		}
	}

	public void PlaySound(int a,float vol){
		GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a],vol);
	}

	public void PushApButton(){
		string url="https://play.google.com/store/apps/developer?id=Example+Games";
		// The iPhone player gets a different store address from other platforms.
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			url="https://itunes.apple.com/us/developer/example-games/id0000000000";
		}
		Application.OpenURL(url);
	}
}
