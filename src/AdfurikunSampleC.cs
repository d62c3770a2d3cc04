/*
 * Drives three ad utilities that it finds by object name (reward movie, interstitial movie and
 * native ad view) and keeps a newest-first log of their status. Awake keeps the first instance
 * across scene loads and destroys later ones. Start records the screen size and, on Android or
 * iPhone, starts a coroutine that loads the native ad and plays it one second later. The first
 * Update hands this object to all three utilities, and the callback methods turn status codes into
 * log lines and native flags. SetSet turns a UI marker's screen position and width into the
 * position and dp size given to the native view; the other public methods each forward one
 * command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdfurikunSampleC : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance. The first Awake sets it, and each later instance
	/// sees it set and destroys its own game object.
	/// </summary>
	private static bool created = false;

	private enum SCENE_STATE
	{
		MAIN,
		QUIT_WAIT,
		QUIT,
		END
	}

	private SCENE_STATE sceneState;

	private bool initialized = false;
	
	private string logText = string.Empty;

	/// <summary>
	/// Screen size captured once in Start. SetSet uses these for the iPhone position instead of the
	/// Screen size current at call time.
	/// </summary>
	public int ScreenOrgX;
	public int ScreenOrgY;
	
	/// <summary>
	/// Read from the Kaizou preference on each SetSet call: 0, 1 and 2 select a scale of 1, 1.5 and
	/// 2.
	/// </summary>
	private int KaizouNum;

	/// <summary>
	/// Seconds accumulated in Update between the staged load and play steps. It is reset to 0 after
	/// each step fires.
	/// </summary>
	private float _timeEvent = 0.0f;
	/// <summary>
	/// Set true when the native view reports SUCCESS.
	/// </summary>
	public bool _readyNative;
	/// <summary>
	/// These flags gate the staged steps in Update: load runs while _loadNative is true, and play
	/// runs only after load has cleared it. An ERROR callback sets _loadNative back to true.
	/// </summary>
	private bool _loadNative = true;
	private bool _playNative = true;
	/// <summary>
	/// Gates the staged load and play in Update; SetLoadMaxTime clears it after its delay.
	/// </summary>
	private bool isLoad;

	// Use this for initialization
	void Start()
	{
		ScreenOrgX = Screen.width;
		ScreenOrgY = Screen.height;

		// Runs as a coroutine because SetNativeInit waits between its load and play calls.
		StartCoroutine (SetNativeInit());
	}

    void Awake()
	{
		if (!created)
		{
			DontDestroyOnLoad(gameObject);
			created = true;
		}
		else
		{
			Destroy(gameObject);
		}
		
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!initialized)
		{
			// Set before the lookups, so registration happens on the first frame only.
			initialized = true;

			GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
			GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
			GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
			
			AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
			AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
			
			// Each utility is handed this game object as its source object.
			rewardUtil.setMovieRewardSrcObject(gameObject);
			interstitialUtil.setMovieInterstitialSrcObject(gameObject);
			nativeAdViewUtility.setMovieNativeAdViewSrcObject(gameObject);

			addLog("読込開始");

		}
		// While isLoad is set, each frame adds deltaTime. Once more than 1 s has gathered, the
		// native ad is loaded and the timer reset; after another second it is played. At a steady
		// 60 fps, for example, the load fires on about the 61st frame and the play about 61 frames
		// later.
		if(isLoad == true){
			if(_loadNative == true){
				
				_timeEvent += Time.deltaTime;
				
				if(_timeEvent > 1.0f){
					GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
					AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
					nativeAdViewUtility.loadMovieNativeAdView();
					addLog("ネイティブ広告の読み込み開始");
					
					_timeEvent = 0.0f;
					
					_loadNative = false;
				}
				
			}else if(_playNative == true){
				_timeEvent += Time.deltaTime;
				if(_timeEvent > 1.0f){
					GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
					AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
					
					nativeAdViewUtility.playMovieNativeAdView();
					
					addLog("ネイティブ広告再生");
					
					_timeEvent = 0.0f;
					
					_playNative = false;
				}
			}
		}
		// QUIT_WAIT only advances to QUIT. Reaching QUIT moves to END and quits the application,
		// so Quit is called from here once.
		switch (sceneState)
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState = SCENE_STATE.END;
			Application.Quit();
			break;
			
		case SCENE_STATE.END:
			break;
		}
	}

	/// <summary>
	/// Clears isLoad after t seconds, which stops the staged steps in Update at whatever stage they
	/// reached, then logs the end.
	/// </summary>
	IEnumerator SetLoadMaxTime(float t){
		
		yield return new WaitForSeconds (t);
		isLoad = false;
		addLog ("Load_End");
		
	}
	/// <summary>
	/// Runs only on Android and iPhone: it waits 1 s, asks the native view to load, waits another 1
	/// s, then asks it to play.
	/// </summary>
	IEnumerator SetNativeInit(){
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

						GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
						GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
						GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

						AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility> ();
						AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility> ();
						AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility> ();

						yield return new WaitForSeconds (1.0f);
						nativeAdViewUtility.loadMovieNativeAdView ();

						addLog ("ネイティブ広告の読み込み開始");

						yield return new WaitForSeconds (1.0f);

						nativeAdViewUtility.playMovieNativeAdView ();

				addLog("ネイティブ広告再生");

		}
	}

	/// <summary>
	/// Only asks the native view to load. Playing is a separate call, SetPlay.
	/// </summary>
	public void SetLoad(){
		
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.loadMovieNativeAdView();

		addLog("ネイティブ広告の読み込み開始");

	}

	/// <summary>
	/// Places the native view over the NativePos marker, with its width taken from the NativeWide
	/// marker. debug chooses how: 0 uses the platform rule below, 1 passes the scaled pixel
	/// position unchanged, 2 and 3 halve and quarter it with integer division, and 4 logs screen
	/// sizes and uses the iPhone rule on any platform. Width and height are passed in dp in every
	/// case.
	/// </summary>
	public void SetSet(int debug){
		
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		GameObject PositionObj = GameObject.Find ("NativePos");
		GameObject WideObj = GameObject.Find ("NativeWide");

		KaizouNum = PlayerPrefs.GetInt("Kaizou",0);
		
		// Any Kaizou value other than 0, 1 or 2 keeps the scale at 1.0.
		float KaizouRate = 1.0f;
		if(KaizouNum == 0){
			KaizouRate = 1.0f;
		}else if(KaizouNum == 1){
			KaizouRate = 1.5f;
		}else if(KaizouNum == 2){
			KaizouRate = 2.0f;
		}
		
		GameObject CCamera = GameObject.Find ("CanvasCamera");
		Camera cam = CCamera.GetComponent<Camera>();
		// Viewport coordinates run from 0 to 1, starting at the bottom left. NPosY therefore uses
		// 1 - y to get an offset measured from the top.
		Vector3 viewPos = cam.WorldToViewportPoint(PositionObj.GetComponent <RectTransform>().position);

		Vector3 viewPos2 = cam.WorldToScreenPoint(PositionObj.GetComponent <RectTransform>().position);
		Vector3 viewPos3 = cam.WorldToScreenPoint(WideObj.GetComponent <RectTransform>().position);

		int sw = Screen.width;
		int sh = Screen.height;
		// Example: with a 1080×1920 screen, viewPos (0.25, 0.75) and KaizouRate 1.5, NPosX =
		// 1080*0.25*1.5 = 405 and NPosY = 1920*0.25*1.5 = 720.
		int NPosX = (int)(sw * viewPos.x * KaizouRate);
		int NPosY = (int)(sh * (1.0f - viewPos.y ) * KaizouRate);

		// The width is the screen-x distance from NativePos to NativeWide, scaled. The height
		// keeps 16:9 but divides first, so an NSizeX of 500 gives 500/16 = 31, then 31*9 = 279
		// rather than 281.
		int NSizeX = (int)((viewPos3.x - viewPos2.x) * KaizouRate);
		int NSizeY = (NSizeX / 16 * 9);

		// GetDpFromPx reads the density through Java on Android and from the screen's dpi elsewhere.
		int NWidDp = GetDpFromPx (NSizeX);
		int NHeiDp = GetDpFromPx (NSizeY);


		// On Android the position stays in scaled pixels while the size is in dp. On iPhone the
		// position is recomputed from the Start-time screen size, without KaizouRate, and
		// converted to dp. On other platforms nothing is sent.
		if (debug == 0) {

			if (Application.platform == RuntimePlatform.Android) {
						nativeAdViewUtility.setMovieNativeAdView (NPosX, NPosY, NWidDp, NHeiDp);

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						NPosX = (int)(ScreenOrgX * viewPos.x);
						NPosY = (int)(ScreenOrgY * (1.0f - viewPos.y));

						nativeAdViewUtility.setMovieNativeAdView (GetDpFromPx(NPosX), GetDpFromPx(NPosY), NWidDp, NHeiDp);
			}
		} else if (debug == 1) {
			
			nativeAdViewUtility.setMovieNativeAdView (NPosX, NPosY, NWidDp, NHeiDp);
			addLog ("1/1");

		} else if (debug == 2) {
			
			NPosX = NPosX / 2;
			NPosY = NPosY / 2;

			nativeAdViewUtility.setMovieNativeAdView (NPosX, NPosY, NWidDp, NHeiDp);
			addLog ("1/2");

		} else if (debug == 3) {
			
			NPosX = NPosX / 4;
			NPosY = NPosY / 4;

			addLog ("1/4");
			nativeAdViewUtility.setMovieNativeAdView (NPosX, NPosY, NWidDp, NHeiDp);

		} else if (debug == 4) {

						// Logs both Screen.width/height and Screen.currentResolution so the two
						// sizes can be compared on the device.
						addLog ("Info");
						addLog ("Screen" + sw.ToString () + " " + sh.ToString ());
						int RSW = Screen.currentResolution.width;
						int RSH = Screen.currentResolution.height;
						addLog ("Current" + RSW.ToString () + " " + RSH.ToString ());

						NPosX = (int)(ScreenOrgX * viewPos.x);
						NPosY = (int)(ScreenOrgY * (1.0f - viewPos.y));

						nativeAdViewUtility.setMovieNativeAdView (GetDpFromPx(NPosX), GetDpFromPx(NPosY), NWidDp, NHeiDp);
						}
	}

	/// <summary>
	/// SetHide, SetPlay, SetPause, SetStop and SetStart each look up the utilities by name on every
	/// call and forward a single command to the native view.
	/// </summary>
	public void SetHide(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.hideMovieNativeAdView();
	}

	public void SetPlay(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.playMovieNativeAdView();
	}
	
	public void SetPause(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.pauseMovieNativeAdView();
	}
	
	/// <summary>
	/// SetStop and SetStart switch the native view's automatic reload off and on; they do not call
	/// a playback method.
	/// </summary>
	public void SetStop(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.stopAutoReload();
	}
	
	public void SetStart(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.startAutoReload();
	}
	
	/// <summary>
	/// Releases the native view's resources and logs that it did so.
	/// </summary>
	public void Setdispose(){
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.disposeResource();

		addLog ("disposeResource");

	}

	/// <summary>
	/// Only the reward utility is looked up here; the interstitial play below likewise looks up
	/// only its own utility.
	/// </summary>
	public void SetPlayMovieReward(){		
		GameObject rewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();

		rewardUtil.playMovieReward ();
	}
	
	public void SetPlayMovieInterstitial(){
		
		GameObject interstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();

		interstitialUtil.playMovieInterstitial ();
	}

	void OnGUI()
	{
	}
	
	/// <summary>
	/// Uses the same ArrayList layout as the other callbacks: the status int at 0, the user id at 1
	/// and the message at 2. Each status only adds a log line, and only START includes the message.
	/// </summary>
	void MovieRewardCallback(ArrayList vars)
	{
		int status = (int) vars[0];
		string userID = (string)vars[1];
		string msg = (string)vars[2];
			
			switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus) status) {
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
					addLog (":準備完了");
					break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
					addLog (":再生開始(" + msg + ")");
					break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
					addLog (":再生完了");
					
					GameObject obj = GameObject.Find ("uGUI");

					if (obj != null) {
					}
					
					break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR:
					addLog (":再生失敗");
					break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
					addLog (":動画を閉じた");
					break;
			}
	}

	/// <summary>
	/// Logs one line for each interstitial status; only START includes the message.
	/// </summary>
	void MovieInterstitialCallback(ArrayList vars)
	{
		int status = (int) vars[0];
		string userID = (string)vars[1];
		string msg = (string)vars[2];
			
			switch ((AdfurikunMovieInterstitialUtility.ADF_MovieStatus) status) {
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.PREPARE_SUCCESS:
					addLog (":インタースティシャル準備完了");
					break;
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.START:
					addLog (":インタースティシャル再生開始(" + msg + ")");
					break;
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.FINISH:
					addLog (":インタースティシャル再生完了");
					break;
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.ERROR:
					addLog (":インタースティシャル再生失敗");
					break;
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.CLOSE:
					addLog (":インタースティシャル動画を閉じた");
					break;
			}
	}

	/// <summary>
	/// SUCCESS marks the native ad as ready. ERROR logs the message and sets _loadNative, so the
	/// staged load in Update runs again while isLoad is set. Other statuses are ignored.
	/// </summary>
	void MovieNativeAdViewCallback(ArrayList vars)
	{
		int status = (int) vars[0];
		string userID = (string)vars[1];
		string msg = (string)vars[2];

			
			switch ((AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus) status) {
			case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.SUCCESS:
					addLog ("ネイティブ広告の読み込み成功");
					_readyNative = true;
					break;
			case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.ERROR:
					addLog ("ネイティブ広告の読み込み失敗" + msg);
					_loadNative = true;
					break;
			}
			
	}
	
	void addLog(string str)
	{
		// Prepends each entry, so the newest comes first. Every entry gets an HH:mm:ss: timestamp
		// and a rich-text size tag.
		logText = "<size=18>" + DateTime.Now.ToString("HH:mm:ss: ") + str + "</size>" + "\n" + logText;
	}

	/// <summary>
	/// Reads the Android display density, the pixels per dp, through JNI. Each call makes new Java
	/// objects, so it should not be called per frame. Other platforms have no Java, so there it is
	/// the screen's dpi over 160, the dpi of one pixel per dp.
	/// </summary>
	public static float GetDensity(){
		if(Application.platform != RuntimePlatform.Android){
			return Screen.dpi / 160f;
		}
		
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = activity.Call<AndroidJavaObject> ("getApplicationContext");
		
		AndroidJavaObject resources = context.Call<AndroidJavaObject> ("getResources");
		AndroidJavaObject dm = resources.Call<AndroidJavaObject> ("getDisplayMetrics");
		
		return dm.Get<float>("density");
	}
	/// <summary>
	/// Rounds by adding 0.5 before the cast, and reads the density again on every call. For
	/// example, 500 px at density 2.625 is 190.48, plus 0.5 gives 190.98, which becomes 190.
	/// </summary>
	public static int GetDpFromPx(float px){
		return (int)((px / GetDensity()) + 0.5f);
	}
	/// <summary>
	/// The inverse of GetDpFromPx with the same rounding: 100 dp at density 2.625 is 262.5, plus
	/// 0.5 gives 263.
	/// </summary>
	public static int GetPxFromDp(float dp){
		return (int)((dp * GetDensity()) + 0.5f);
	}

}
