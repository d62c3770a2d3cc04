/*
 * Runs room-to-room navigation for a scene built from numbered room sprites. Awake stores the
 * children of RoomSpriteObj and UIRootObj in two parallel arrays, and the array index is the room
 * number. Button handlers pass in a GameObject whose name parses to an integer: a number of zero
 * or more moves to that room with an animation chosen by the object's tag, and a negative number
 * is an action that may use up an item before it goes to LinkChangeRoom. The animations and
 * scripted sequences run as coroutines and clear isMove while they play, so input is refused until
 * they finish. The current room, the tap count and the play time are written to PlayerPrefs
 * together with "Bak" copies, and Escape or the back button opens a timed overlay in which a
 * second press loads the "Inter" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GuiManager : MonoBehaviour {
	/// <summary>
	/// True while SetQuitAgain is running. Update will not start a second overlay while it is set,
	/// and PushModoruButton loads the scene instead of opening the overlay.
	/// </summary>
	private bool isQuit;
	private Coroutine QuitCoroutine;
	public GameObject OuitImageObj;
	public int RoomNum = 1;
	public GameObject[] RootRoomObj;
	public GameObject[] RootUIObj;
	public GameObject[] JikkenRoom;
	public GameObject[] JikkenUI;
	public GameObject UIRootObj;
	public GameObject TextUiObj;
	/// <summary>
	/// Input gate checked by PushButton, SetRoom and PushModoruButton. Transitions, scripted
	/// sequences and the full-item-box popup clear it, and each of them sets it again when it ends.
	/// Unless it is set in the inspector it starts false, and CoTextControllEnd is one of the
	/// places that first turns it on.
	/// </summary>
	public bool isMove;
	public GameObject CanvasObj;
	public GameObject RoomSpriteObj,PuzzleObj;
	/// <summary>
	/// Filled in Awake in child order and read by index, so a button named "7" refers to the eighth
	/// child of RoomSpriteObj. Later reparenting in the transition coroutines changes sibling
	/// order, but it does not change this array.
	/// </summary>
	public GameObject[] RoomObj;
	/// <summary>
	/// Indexed together with RoomObj in every loop over RoomObj.Length, so it must have at least as
	/// many entries as RoomObj.
	/// </summary>
	public GameObject[] RoomUIObj;
	public ChangeRoom		LinkChangeRoom;
	public ColorChange		LinkColorChange;
	public ItemBox			LinkItemBox;
	public SoundScript		LinkSoundScript;
	public PuzzleScript		LinkPuzzleScript;
	public TextController	LinkTextController;
	public EndPanelScript	LinkEndPanelScript;
	public SetNativeAd LinkSetNativeAd;

	public GameObject EffPosObj,ItemBoxFulObj,ImageCamera;
	public Texture[] LUTTexture;
	public Texture LUTNight;
	public GameObject WarpEffObj,ModelRootObj;
	public Camera CanvasCamera;
	public LayerMask CanvasMask;
	public GameObject FrontCanvasObj;
	public GameObject TestObj;
	public bool isSoundUseItem;
	/// <summary>
	/// Last whole-second value that SetTimeText handled. It starts at -1 so that the first call, at
	/// second 0, already writes to PlayerPrefs.
	/// </summary>
	public int OldSec = -1;
	/// <summary>
	/// Read from PlayerPrefs in Start. Only the value 0 plays and unmutes BGMAudioSource.
	/// </summary>
	public int PlayBGM;
	public AudioSource BGMAudioSource;
	public GameObject EndImageObj,EndImageBGObj,EndFalsObjA,EndFalsObjB,EndFalsObjC,EndReturnMenu;
	public bool isEnding;
	public Text ItemBoxFullObjText;
	public string[] ItemBoxFullText;
	/// <summary>
	/// Index into ItemBoxFullText, which SetText fills with exactly two entries. Any value other
	/// than 0 or 1 makes SetLanguageChangeObj throw.
	/// </summary>
	public int Language;
	public int TapCount;
	/// <summary>
	/// Turns on tap counting and the play timer in Update. CoTextControllEnd sets it and
	/// CoOpenDoorSound clears it.
	/// </summary>
	public bool isTapStart;
	public Text TapText;
	public float TimeCount;
	public Text TimeText;
	public GameObject DebugObj;
	public bool isDebug;
	public Sprite BlackSplite;
	public GameObject BGImageObj;
	public GameObject HashiObj;
	/// <summary>
	/// Room number that was current before the latest SetRoom. The slide and out transitions use it
	/// as the outgoing room, and CoSetRoomOut uses it to look up the point that room was zoomed
	/// from.
	/// </summary>
	public int OldA;
	public GameObject YokowakuObj,YokowakuObj2;

	void Awake () {
		int PlayDosuu = PlayerPrefs.GetInt("Color",0);
		// The arrays are sized and filled only here, so rooms added to or removed from these
		// parents at run time are never seen.
		RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
		RoomUIObj = new GameObject[UIRootObj.transform.childCount];

		int i = 0;
		foreach(Transform t in RoomSpriteObj.transform){
			RoomObj[i] = t.gameObject;
			i++;
		}
		i = 0;
		foreach(Transform t in UIRootObj.transform){
			RoomUIObj[i] = t.gameObject;
			i++;
		}
		// Hides every puzzle child. SetStartRoom and SetRoom later show only the child named after
		// the current room number.
		foreach(Transform t in PuzzleObj.transform){
			t.gameObject.SetActive(false);
		}
		// Runs before Start, so every room's Image children are already reset when SetStartRoom
		// chooses which room to show.
		ResetRoom(RoomSpriteObj);
	}

	// Use this for initialization
	void Start () {
		YokowakuObj.SetActive(true);
		YokowakuObj2.SetActive(true);
		PlayBGM = PlayerPrefs.GetInt("PlayBGM",0);
		Language = PlayerPrefs.GetInt("Language",0);
		// BGM plays only when the saved value is 0, which is also the default when nothing has
		// been saved.
		if(PlayBGM == 0){
			BGMAudioSource.Play();
		}
		if(isDebug){
			DebugObj.SetActive(true);
		}else{
			DebugObj.SetActive(false);
		}
		// Makes the "Waku" frame Images under UIRootObj and EffPosObj transparent.
		SetStart(0);
		SetText();
		SetLanguageChangeObj();
		// One slot per room number. CoSetRoomZoom writes the slot for the room being zoomed into,
		// so room numbers of 100 or more would go past the end of this array.
		ZoomHitPos = new Vector3[100];
	}
	void Update () {
		// GetKey stays true while Escape is held, but the isQuit and isEnding guards stop a second
		// overlay from starting until the current one has finished.
		if(Input.GetKey(KeyCode.Escape)&&!isEnding&&!isQuit){
			SetQuit();
		}
		if(isTapStart){
			// Counts any release of the primary mouse button or touch, wherever it lands on
			// screen, not only presses on buttons.
			if(Input.GetMouseButtonUp(0)){
				SetTapCount(1);
			}
			TimeCount += Time.deltaTime;
			SetTimeText(TimeCount);
		}
	}
	/// <summary>
	/// Splits seconds into hours, minutes and seconds without zero padding. For example, t = 3725.4
	/// gives h = 1, f = 125.4, m = 2 and s = 5, shown as "Time 1:2:5". Because the write happens
	/// only when the whole-second value changes, PlayerPrefs is saved about once a second rather
	/// than every frame. The text is updated only in debug builds, but the save always happens.
	/// </summary>
	public void SetTimeText(float t){
		int h = (int)(t / 3600);
		float f = t % 3600;
		int m = (int)(f / 60);
		int s = (int)(f % 60);
		if(OldSec != s){
			PlayerPrefs.SetFloat("TimeCount",TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak",TimeCount);
			if(isDebug){
				TimeText.text = "Time " + h.ToString() + ":" + m.ToString() + ":" + s.ToString();
			}
			OldSec = s;
		}
	}
	/// <summary>
	/// The argument can be negative: PushModoruButton passes -1. The count and its backup key are
	/// both saved on every call.
	/// </summary>
	public void SetTapCount(int a){
		TapCount += a;
		TapText.text = "Tap : " + TapCount.ToString();
		PlayerPrefs.SetInt("TapCount",TapCount);
		PlayerPrefs.SetInt("TapCountBak",TapCount);
	}

	/// <summary>
	/// The two entries are indexed by Language: 0 is the Japanese text and 1 is the English text.
	/// </summary>
	void SetText(){
		ItemBoxFullText = new string[2];
		ItemBoxFullText[0] = "アイテムボックスが\nいっぱいです。";
		ItemBoxFullText[1] = "The item box is full.";
	}
	void SetLanguageChangeObj(){
		ItemBoxFullObjText.text = ItemBoxFullText[Language];
	}
	/// <summary>
	/// The first press opens the quit overlay. A press while the overlay is still showing, that is
	/// within its three seconds, loads the "Inter" scene. Nothing happens while isMove is false.
	/// </summary>
	public void PushModoruButton(){
		if(!isMove){
			return;
		}
		SetTapCount(-1);
		LinkSoundScript.PlaySound(0,1);
		
		if(!isQuit){
			SetQuit();
		}else{
			SetSceneLoad();
		}
	}
	public void SetReturnTitle(){
		SetSceneLoad();
	}
	public void SetSceneLoad(){
		// The native ad is closed before the scene is replaced.
		LinkSetNativeAd.ColseNativeAd();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Inter");
	}
	public void SetStart(int a){
		WakuKeshi(UIRootObj,"Waku");
		WakuKeshi(EffPosObj,"Waku");
	}
	public void StartOpenPuzzle(){
	}
	/// <summary>
	/// Shows only the room saved in NazoFlag[0], together with its UI, its effect child and its
	/// puzzle child, each found by the room number as a string. UIRootObj is hidden here, and it is
	/// turned back on later, for example by CoTextControllEnd.
	/// </summary>
	public void SetStartRoom(){
		for(int i=0;i<RoomObj.Length;i++){
			RoomObj[i].SetActive(false);
			RoomUIObj[i].SetActive(false);
		}
		RoomObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		RoomUIObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		UIRootObj.SetActive(false);
		ChildFalse(EffPosObj);
		string num = LinkChangeRoom.NazoFlag[0].ToString();
		if(EffPosObj.transform.Find(num) != null){
			EffPosObj.transform.Find(num).gameObject.SetActive(true);
			LinkChangeRoom.SetEff(EffPosObj.transform.Find(num).gameObject,0);
		}
		if(LinkPuzzleScript.PuzzleObj.transform.Find(num) != null){
			LinkPuzzleScript.PuzzleObj.transform.Find(num).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Deactivates direct children only. Grandchildren keep their own active state and reappear
	/// with their parent.
	/// </summary>
	void ChildFalse(GameObject go){
		foreach(Transform t in go.transform){
			t.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Any Image anywhere under the object whose sprite is named name ("Waku") becomes fully
	/// transparent but stays active and clickable. An Image with no sprite is left as it is.
	/// </summary>
	void WakuKeshi(GameObject go,string name){
		foreach(Transform t in go.transform){
			if(t.gameObject.GetComponent<Image>() != null&&t.gameObject.GetComponent<Image>().sprite != null&&t.gameObject.GetComponent<Image>().sprite.name == name){
				t.gameObject.GetComponent<Image>().color = new Color(1,1,1,0);
			}
			if(t.childCount > 0){
				WakuKeshi(t.gameObject,name);
			}
		}
	}

	/// <summary>
	/// Walks every descendant. Any child that has an Image is left active only if it is named "A",
	/// and all others are deactivated. Children without an Image keep their state, but the walk
	/// still goes into them.
	/// </summary>
	void ResetRoom(GameObject go){
		foreach(Transform t in go.transform){
			if(t.gameObject.GetComponent<Image>() != null){
				if(t.gameObject.name == "A"){
					t.gameObject.SetActive(true);
				}else{
					t.gameObject.SetActive(false);
				}
			}
			if(t.childCount > 0){
				ResetRoom(t.gameObject);
			}
		}
	}

	public void PushButton(GameObject go){
		if(!isMove){
			return;
		}
		SetRoom(go);
		if(PlayBGM == 0){
			BGMAudioSource.mute = false;
		}
	}
	/// <summary>
	/// Has an effect only when start is 0. In that case the ad is shown in room 1 and closed in any
	/// other room.
	/// </summary>
	public void SetNativeRoom(int start){
		if(start == 0){
			if(LinkChangeRoom.NazoFlag[0] == 1){
				LinkSetNativeAd.SetPlayNativeAd();
			}else{
				LinkSetNativeAd.ColseNativeAd();
			}
		}
	}
	public void SetRoom(GameObject go){
		if(!isMove){
			return;
		}
		// The button's name must be an integer, or int.Parse throws a FormatException. Zero and
		// positive values are room numbers, and negative values are action numbers.
		int roomnumber = int.Parse(go.name);
		LinkChangeRoom.RoomChangeNum = 1;
		if(roomnumber >= 0){
			ChildFalse(EffPosObj);
			LinkSoundScript.EffFals();
			ChildFalse(LinkPuzzleScript.PuzzleObj);
			if(LinkPuzzleScript.PuzzleObj.transform.Find(go.name) != null){
				LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
			}
			// The old room must be stored before NazoFlag[0] is overwritten, because the slide and
			// out transitions need both rooms. With the key "NazoFlag" + 0, the room is saved as
			// "NazoFlag0" and as "NazoFlagBak0".
			OldA = LinkChangeRoom.NazoFlag[0];
			LinkChangeRoom.NazoFlag[0] = roomnumber;
			PlayerPrefs.SetInt("NazoFlag" + 0,LinkChangeRoom.NazoFlag[0]);
			PlayerPrefs.SetInt("NazoFlagBak" + 0,LinkChangeRoom.NazoFlag[0]);
			SetNativeRoom(0);
			// The tag chooses the transition. "Zoom" grows the new room from the click point. "R"
			// and "L" slide the two rooms sideways. "Out" shrinks the old room back toward its
			// zoom point. Any other tag swaps rooms at once and closes the puzzle panel.
			if(go.tag == "Zoom"){
				KakudaiSound();
				// Only the UI is hidden here. The outgoing room stays visible during the
				// animation, and the coroutine hides it when the animation ends.
				for(int i=0;i<RoomObj.Length;i++){
					RoomUIObj[i].SetActive(false);
				}
				SetRoomZoom(RoomObj[roomnumber],RoomUIObj[roomnumber],go);
			}else if(go.tag == "R"|| go.tag == "L"){
				IdouSound();
				for(int i=0;i<RoomObj.Length;i++){
					RoomUIObj[i].SetActive(false);
				}
				SetRoomRLS(RoomObj[roomnumber],RoomObj[OldA],RoomUIObj[roomnumber],go,go.tag);
			}else if(go.tag == "Out"){
				IdouSound();
				for(int i=0;i<RoomObj.Length;i++){
					RoomUIObj[i].SetActive(false);
				}
				SetRoomOut(RoomObj[roomnumber],RoomObj[OldA],RoomUIObj[roomnumber],go,go.tag);
			}else{
				IdouSound();
				for(int i=0;i<RoomObj.Length;i++){
					RoomObj[i].SetActive(false);
					RoomUIObj[i].SetActive(false);
				}
				RoomObj[roomnumber].SetActive(true);
				RoomUIObj[roomnumber].SetActive(true);
				LinkPuzzleScript.ClosePuzzlePanel();
			}
			// Runs for every room change, right after the transition has started, so the effect
			// child shows while the animation is still playing.
			if(EffPosObj.transform.Find(go.name) != null){
				EffPosObj.transform.Find(go.name).gameObject.SetActive(true);
				LinkChangeRoom.SetEff(EffPosObj.transform.Find(go.name).gameObject,0);
			}
		}else{
			int num = -roomnumber;
			isSoundUseItem = false;
			if(ChackUseItem(num)){
				// If CheckGetItem is true, the item is granted only when CheckItemBoxEmpty also
				// allows it. Otherwise the full-box popup opens and input stays blocked until
				// PushItemBoxFullButton.
				if(LinkItemBox.CheckGetItem(num)){
					if(LinkItemBox.CheckItemBoxEmpty()){
						LinkChangeRoom.SetChangeRoom(num);
						LinkItemBox.StartGetItem(num);
					}else{
						ItemBoxFulObj.SetActive(true);
						isMove = false;
					}
				}else{
					// Action 29 goes ahead only if flags 23 to 28 are all 1 and flag 29 is not yet
					// 1. In any other case it does nothing, not even play a sound.
					if(num == 29){
						if(LinkChangeRoom.NazoFlag[29] != 1&&
							LinkChangeRoom.NazoFlag[23] == 1&&
							LinkChangeRoom.NazoFlag[24] == 1&&
							LinkChangeRoom.NazoFlag[25] == 1&&
							LinkChangeRoom.NazoFlag[26] == 1&&
							LinkChangeRoom.NazoFlag[27] == 1&&
							LinkChangeRoom.NazoFlag[28] == 1){
							StartCoroutine(CoOpenRedKey());
						}
					}else{
						if(!isSoundUseItem){
							IdouSound();
						}
						LinkChangeRoom.SetChangeRoom(num);
					}
				}
			}
		}
	}
	/// <summary>
	/// Hides UIRootObj so nothing can be pressed during the sequence. It steps room 14's children
	/// "C" and "D" at 0.5 s intervals, about 1.5 s in all, and then applies change 29.
	/// </summary>
	IEnumerator CoOpenRedKey(){
		UIRootObj.SetActive(false);
		LinkPuzzleScript.PushPuzzleOkOpenSound();
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("C").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("D").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(29);
	}
	/// <summary>
	/// A 1.5 s sequence of room 3's children "J", "N", "K", "L" and "M", with the UI hidden, that
	/// ends by applying change 67.
	/// </summary>
	IEnumerator CoPutBone(){
		UIRootObj.SetActive(false);
		RoomObj[3].transform.Find("J").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("N").gameObject.SetActive(true);
		RoomObj[3].transform.Find("K").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("K").gameObject.SetActive(false);
		RoomObj[3].transform.Find("L").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("L").gameObject.SetActive(false);
		RoomObj[3].transform.Find("M").gameObject.SetActive(true);
		RoomObj[3].transform.Find("J").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(67);
	}
	/// <summary>
	/// Shows room 14's children "E", "F" and "G" one after another for 0.5 s each, with the UI
	/// hidden, and then applies change 25.
	/// </summary>
	IEnumerator CoOpenMadoKagi(){
		RoomObj[14].transform.Find("E").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("E").gameObject.SetActive(false);
		RoomObj[14].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("F").gameObject.SetActive(false);
		RoomObj[14].transform.Find("G").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("G").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(25);
	}
	/// <summary>
	/// After the one-second display it applies change 44 and only then starts CoCheckFoodSound,
	/// whose condition includes NazoFlag[44] being 1.
	/// </summary>
	IEnumerator CoPutJucie(){
		RoomObj[16].transform.Find("B").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(1f);
		RoomObj[16].transform.Find("B").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(44);
		StartCoroutine(CoCheckFoodSound());
	}
	IEnumerator CoMakeJucie(){
		RoomObj[21].transform.Find("A").gameObject.SetActive(false);
		RoomObj[21].transform.Find("B").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(1f);
		RoomObj[21].transform.Find("B").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(42);
	}
	/// <summary>
	/// Waits one frame, so the check runs after SetRoom has returned. Only the exact combination 3,
	/// 1, 2, 0 in flags 5 to 8 opens change 9; any other combination plays the button sound.
	/// </summary>
	IEnumerator CoMoveStar(){
		yield return 0;
		if(LinkChangeRoom.NazoFlag[5] == 3&&
			LinkChangeRoom.NazoFlag[6] == 1&&
			LinkChangeRoom.NazoFlag[7] == 2&&
			LinkChangeRoom.NazoFlag[8] == 0){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(9);
		}else{
			LinkPuzzleScript.PushPuzzleButtonSound();
		}
	}
	IEnumerator CoOpenCheckCupBox(){
		yield return 0;
		// All of flags 14 to 24 must be 1 except flag 15, which must be 0, and flag 25 must also
		// be 0. Only then is change 26 applied.
		if( LinkChangeRoom.NazoFlag[14] == 1&&
			LinkChangeRoom.NazoFlag[15] == 0&&
			LinkChangeRoom.NazoFlag[16] == 1&&
			LinkChangeRoom.NazoFlag[17] == 1&&
			LinkChangeRoom.NazoFlag[18] == 1&&
			LinkChangeRoom.NazoFlag[19] == 1&&
			LinkChangeRoom.NazoFlag[20] == 1&&
			LinkChangeRoom.NazoFlag[21] == 1&&
			LinkChangeRoom.NazoFlag[22] == 1&&
			LinkChangeRoom.NazoFlag[23] == 1&&
			LinkChangeRoom.NazoFlag[24] == 1&&
			LinkChangeRoom.NazoFlag[25] == 0){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(26);
		}else{
			LinkPuzzleScript.PushPuzzleButtonSound();
		}
	}
	IEnumerator CoShowerOn(){
		RoomObj[4].transform.Find("D").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(1f);
		RoomObj[4].transform.Find("D").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		// The one-second animation always plays, but change 8 is applied only if flag 9 is already
		// 1.
		if(LinkChangeRoom.NazoFlag[9] == 1){
			LinkChangeRoom.SetChangeRoom(8);
		}
	}
	/// <summary>
	/// Blocks input with isMove for the whole 1.5 s sequence, which runs effect 17 on EffPosObj's
	/// child "18" and then applies change 114.
	/// </summary>
	IEnumerator CoChessEff(){
		isMove = false;
		RoomObj[18].transform.Find("C").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("18").gameObject,17);
		RoomObj[18].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetChangeRoom(114);
		isMove = true;
	}
	/// <summary>
	/// A 3.5 s sequence in room 64 that plays effects 14, 15 and 16 on EffPosObj's child "64". At
	/// the end it also shows room 17's children "F" and "G" and applies change 112, and input stays
	/// blocked throughout.
	/// </summary>
	IEnumerator CoBossEff(){
		isMove = false;
		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,14);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(true);
		RoomObj[64].transform.Find("B").gameObject.SetActive(true);
		RoomObj[64].transform.Find("D").gameObject.SetActive(false);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,15);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,16);
		RoomObj[64].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("G").gameObject.SetActive(true);
		LinkChangeRoom.SetChangeRoom(112);
		isMove = true;
	}
	/// <summary>
	/// Change 86 is applied twice: once 0.5 s in, and again after the second effect, when input is
	/// unblocked 3 s in.
	/// </summary>
	IEnumerator CoKobitoEff(){
		isMove = false;
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject,9);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetChangeRoom(86);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject,10);
		yield return new WaitForSeconds(2f);
		isMove = true;
		LinkChangeRoom.SetChangeRoom(86);
	}
	/// <summary>
	/// After 0.5 s it polls each frame for a new mouse or touch press. That press only closes the
	/// overlay and applies num, so nothing else reacts to it while isMove is still false.
	/// </summary>
	IEnumerator CoSetTuboOwan(int num){
		isMove = false;
		RoomObj[52].transform.Find("B").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		while(!Input.GetMouseButtonDown(0)){
			yield return 0;
		}
		RoomObj[52].transform.Find("B").gameObject.SetActive(false);
		LinkChangeRoom.SetChangeRoom(num);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("52").gameObject,0);
		isMove = true;
	}

	/// <summary>
	/// Undoes the popup and input block that SetRoom sets when the item box is full.
	/// </summary>
	public void PushItemBoxFullButton(){
		ItemBoxFulObj.SetActive(false);
		isMove = true;
	}
	public void PushBackMenuGui(){
		EndImageObj.SetActive(true);
		Color c = new Color(0,0,0,1);
		EndImageObj.GetComponent<Image>().color = c;
		BGImageObj.GetComponent<Image>().sprite = BlackSplite;
		LinkEndPanelScript.CloseEndPanel();
	}

	/// <summary>
	/// Returns true for any action number not listed, so those actions need no item. Each listed
	/// number needs one particular ItemFlag entry to be 1 and removes that item with DelItemBox;
	/// for example, action 2 uses up item 1 and action 19 uses up item 8. A false return makes
	/// SetRoom do nothing more.
	/// </summary>
	bool ChackUseItem(int num){
		bool ret = true;
		if(num == 2){
			ret = false;
			if(LinkItemBox.ItemFlag[1] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(1);
			}
		}
		if(num == 19){
			ret = false;
			if(LinkItemBox.ItemFlag[8] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(8);
			}
		}
		if(num == 23){
			ret = false;
			if(LinkItemBox.ItemFlag[12] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(12);
			}
		}
		if(num == 24){
			ret = false;
			if(LinkItemBox.ItemFlag[11] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(11);
			}
		}
		if(num == 25){
			ret = false;
			if(LinkItemBox.ItemFlag[3] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(3);
			}
		}
		if(num == 26){
			ret = false;
			if(LinkItemBox.ItemFlag[5] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(5);
			}
		}
		if(num == 27){
			ret = false;
			if(LinkItemBox.ItemFlag[9] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(9);
			}
		}
		if(num == 28){
			ret = false;
			if(LinkItemBox.ItemFlag[10] == 1){
				ret = true;
				UseItemSound();
				LinkItemBox.DelItemBox(10);
			}
		}
		// Keys 33 to 35 start CoCheckUseKey instead of playing UseItemSound. That coroutine sets
		// isSoundUseItem before its first yield, so the move sound is still skipped.
		if(num == 33){
			ret = false;
			if(LinkItemBox.ItemFlag[14] == 1){
				ret = true;
				LinkItemBox.DelItemBox(14);
				StartCoroutine(CoCheckUseKey());
			}
		}
		if(num == 34){
			ret = false;
			if(LinkItemBox.ItemFlag[15] == 1){
				ret = true;
				LinkItemBox.DelItemBox(15);
				StartCoroutine(CoCheckUseKey());
			}
		}
		if(num == 35){
			ret = false;
			if(LinkItemBox.ItemFlag[13] == 1){
				ret = true;
				LinkItemBox.DelItemBox(13);
				StartCoroutine(CoCheckUseKey());
			}
		}
		if(num == 38){
			ret = false;
			if(LinkItemBox.ItemFlag[17] == 1){
				ret = true;
				StartCoroutine(CoOpenDoorSound());
				LinkItemBox.DelItemBox(17);
				// The first time either door is opened, it records which door came first: door 38
				// saves EndU = 1 and EndM = 2, and door 39 saves the reverse. On later runs,
				// opening the same door as the first time gives EndSprite[0] and the other door
				// gives EndSprite[1]. No sprite is chosen on the first run.
				int endu = PlayerPrefs.GetInt("EndU",0);
				int endm = PlayerPrefs.GetInt("EndM",0);

				if(endu == 0 && endm == 0){
					PlayerPrefs.SetInt("EndU",1);
					PlayerPrefs.SetInt("EndM",2);
				}else if(endu == 1){
					LinkTextController.EndImageObj.sprite = LinkTextController.EndSprite[0];
				}else{
					LinkTextController.EndImageObj.sprite = LinkTextController.EndSprite[1];
				}
				PlayerPrefs.SetInt("EndPos",2);
			}
			// Plays only when the door item was missing. The shown code plays no sound on failure
			// for the other item checks.
			if(!ret){
				KeyKachaSound();
			}
		}
		if(num == 39){
			ret = false;
			if(LinkItemBox.ItemFlag[17] == 1){
				ret = true;
				StartCoroutine(CoOpenDoorSound());
				LinkItemBox.DelItemBox(17);
				int endu = PlayerPrefs.GetInt("EndU",0);
				int endm = PlayerPrefs.GetInt("EndM",0);

				if(endu == 0 && endm == 0){
					PlayerPrefs.SetInt("EndU",2);
					PlayerPrefs.SetInt("EndM",1);
				}else if(endm == 1){
					LinkTextController.EndImageObj.sprite = LinkTextController.EndSprite[0];
				}else{
					LinkTextController.EndImageObj.sprite = LinkTextController.EndSprite[1];
				}
				PlayerPrefs.SetInt("EndPos",1);
			}
			if(!ret){
				KeyKachaSound();
			}
		}
		return ret;
	}
	/// <summary>
	/// When flags 29 to 32 are all 1, it removes item 5 and applies change 33 after waiting one
	/// frame.
	/// </summary>
	IEnumerator CoUseDriver(){
		yield return 0;
		if(LinkChangeRoom.NazoFlag[29] == 1&&
			LinkChangeRoom.NazoFlag[30] == 1&&
			LinkChangeRoom.NazoFlag[31] == 1&&
			LinkChangeRoom.NazoFlag[32] == 1){
			LinkItemBox.DelItemBox(5);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(33);
		}
	}

	/// <summary>
	/// isMove is cleared before the coroutine starts, so a second tap in the same frame is refused.
	/// </summary>
	void SetRoomRLS(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		isMove = false;
		StartCoroutine(CoSetRoomRLS(room,oldroom,ui,go,RLtag));
	}
	/// <summary>
	/// Moves both rooms, the two Yokowaku frames and the puzzle layer under FrontCanvasObj, and
	/// orders them so that the puzzle draws on top, then the frames, then the incoming room. The
	/// incoming room slides from twice HashiObj's x offset, mirrored for "L", to the centre, and
	/// the old room slides out the other way.
	/// </summary>
	IEnumerator CoSetRoomRLS(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		int roomnumber = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;
		if(RLtag == "R"){
			WorldPos.x = HashiObj.transform.position.x;
		}else if(RLtag == "L"){
			WorldPos.x = -HashiObj.transform.position.x;
		}
		oldroom.transform.SetParent(FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		YokowakuObj.transform.SetParent(FrontCanvasObj.transform);
		YokowakuObj.transform.SetAsLastSibling();
		YokowakuObj2.transform.SetParent(FrontCanvasObj.transform);
		YokowakuObj2.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();
		room.SetActive(true);
		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;
		float Timer = 0;
		float Timer2 = 0;
		Vector3 cpos = FrontCanvasObj.transform.position;
		// Timer2 grows by 20 per second, so Timer rises about as 10t² and reaches 1 after roughly
		// 0.32 s, for example in about 19 frames at 60 fps. Mathf.Lerp clamps any overshoot past
		// 1, so the rooms finish exactly in place.
		while(Timer < 1){
			Timer2 += Time.deltaTime*20;
			Timer += Time.deltaTime*Timer2;
			Vector3 pos;
			pos = room.transform.position;
			pos.x = Mathf.Lerp(WorldPos.x*2,cpos.x,Timer);
			pos.y = cpos.y;
			pos.z = cpos.z;
			room.transform.position = pos;

			Vector3 oldpos;
			oldpos = oldroom.transform.position;
			oldpos.x = Mathf.Lerp(cpos.x,-WorldPos.x*2,Timer);
			oldpos.y = cpos.y;
			oldpos.z = cpos.z;
			oldroom.transform.position = oldpos;
			LinkPuzzleScript.PuzzleObj.transform.position = pos;
			yield return 0;
		}
		// Hides everything except the new room, including the old room. The new room is then put
		// back under RoomSpriteObj, and the puzzle layer goes back under CanvasObj.
		for(int i = 0;i<RoomObj.Length;i++){
			if(i != roomnumber){
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		oldroom.transform.SetParent(RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);
		isMove = true;
	}

	void SetRoomOut(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		isMove = false;
		StartCoroutine(CoSetRoomOut(room,oldroom,ui,go,RLtag));
	}
	/// <summary>
	/// Reverse of the zoom. The old room starts at the centre, moves toward the point recorded when
	/// it was zoomed into, and shrinks to zero scale over the same eased timer. If that room was
	/// never zoomed into, its entry is Vector3.zero.
	/// </summary>
	IEnumerator CoSetRoomOut(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		int roomnumber = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;
		WorldPos = ZoomHitPos[OldA];
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		oldroom.transform.SetParent(FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		oldroom.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();
		room.SetActive(true);
		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		oldroom.transform.position = WorldPos;
		float Timer = 0;
		float Timer2 = 0;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(Timer < 1){
			Timer2 += Time.deltaTime*20;
			Timer += Time.deltaTime*Timer2;
			Vector3 pos;
			pos = oldroom.transform.position;
			pos.x = Mathf.Lerp(cpos.x,WorldPos.x,Timer);
			pos.y = Mathf.Lerp(cpos.y,WorldPos.y,Timer);
			pos.z = cpos.z;
			oldroom.transform.position = pos;
			Vector3 sc;
			sc = oldroom.transform.localScale;
			sc.x = Mathf.Lerp(1,0,Timer);
			sc.y = Mathf.Lerp(1,0,Timer);
			sc.z = Mathf.Lerp(1,0,Timer);
			oldroom.transform.localScale = sc;
			yield return 0;
		}
		for(int i = 0;i<RoomObj.Length;i++){
			if(i != roomnumber){
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		oldroom.transform.SetParent(RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);
		isMove = true;
	}

	void SetRoomRL(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		isMove = false;
		StartCoroutine(CoSetRoomRL(room,oldroom,ui,go,RLtag));
	}
	/// <summary>
	/// Like the slide transition, but the incoming room and the puzzle layer also widen on x from 0
	/// to 1 while the old room narrows by the same amount, so the two widths always add up to 1.
	/// </summary>
	IEnumerator CoSetRoomRL(GameObject room,GameObject oldroom,GameObject ui,GameObject go,string RLtag){
		int roomnumber = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;
		if(RLtag == "R"){
			WorldPos.x = HashiObj.transform.position.x;
		}else if(RLtag == "L"){
			WorldPos.x = -HashiObj.transform.position.x;
		}
		oldroom.transform.SetParent(FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();
		room.SetActive(true);
		room.transform.localScale = new Vector3(0,1,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0,1,1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;
		float Timer = 0;
		float Timer2 = 0;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(Timer < 1){
			Timer2 += Time.deltaTime*20;
			Timer += Time.deltaTime*Timer2;
			Vector3 pos;
			pos = room.transform.position;
			pos.x = Mathf.Lerp(WorldPos.x,cpos.x,Timer);
			pos.y = cpos.y;
			pos.z = cpos.z;
			room.transform.position = pos;
			Vector3 oldpos;
			oldpos = oldroom.transform.position;
			oldpos.x = Mathf.Lerp(cpos.x,-WorldPos.x,Timer);
			oldpos.y = cpos.y;
			oldpos.z = cpos.z;
			oldroom.transform.position = oldpos;
			LinkPuzzleScript.PuzzleObj.transform.position = pos;
			Vector3 sc;
			sc = room.transform.localScale;
			sc.x = Mathf.Lerp(0,1,Timer);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
			sc.x = 1-sc.x;
			oldroom.transform.localScale = sc;
			yield return 0;
		}
		for(int i = 0;i<RoomObj.Length;i++){
			if(i != roomnumber){
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		oldroom.transform.SetParent(RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);
		isMove = true;
	}

	void SetRoomZoom(GameObject room,GameObject ui,GameObject go){
		isMove = false;
		StartCoroutine(CoSetRoomZoom(room,ui,go));
	}
	/// <summary>
	/// Filled by CoSetRoomZoom for each room number that is zoomed into, and read by CoSetRoomOut.
	/// </summary>
	Vector3[] ZoomHitPos;
	IEnumerator CoSetRoomZoom(GameObject room,GameObject ui,GameObject go){
		int roomnumber = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;
		RaycastHit hit;
		// Casts from the pointer through CanvasCamera for up to 100 units, against CanvasMask
		// only. On a miss, the room grows from the world origin and the stored zoom point keeps
		// its old value.
		if(Physics.Raycast(CanvasCamera.ScreenPointToRay(Input.mousePosition),out hit,100,CanvasMask)){
			WorldPos = hit.point;
			// NazoFlag[0] already holds the new room here, because SetRoom set it before it
			// started this coroutine. The point is therefore stored under the zoomed-in room,
			// which is what OldA points to when that room is later left with "Out".
			ZoomHitPos[LinkChangeRoom.NazoFlag[0]] = hit.point;
		}
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();
		room.SetActive(true);
		// Starts at zero size on the click point, and both position and scale ease to the centre
		// and full size.
		room.transform.localScale = new Vector3(0,0,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0,0,1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;
		float Timer = 0;
		float Timer2 = 0;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(Timer < 1){
			Timer2 += Time.deltaTime*20;
			Timer += Time.deltaTime*Timer2;
			Vector3 pos;
			pos = room.transform.position;
			pos.x = Mathf.Lerp(WorldPos.x,cpos.x,Timer);
			pos.y = Mathf.Lerp(WorldPos.y,cpos.y,Timer);
			pos.z = Mathf.Lerp(WorldPos.z,cpos.z,Timer);
			room.transform.position = pos;
			LinkPuzzleScript.PuzzleObj.transform.position = pos;
			Vector3 sc;
			sc = room.transform.localScale;
			sc.x = Mathf.Lerp(0,1,Timer);
			sc.y = Mathf.Lerp(0,1,Timer);
			sc.z = Mathf.Lerp(0,1,Timer);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
			yield return 0;
		}
		for(int i = 0;i<RoomObj.Length;i++){
			if(i != roomnumber){
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);
		isMove = true;
	}

	public void TextControllEnd(){
		StartCoroutine(CoTextControllEnd());
	}
	/// <summary>
	/// After a 0.5 s pause it brings the UI back, allows input and starts the tap counter and
	/// timer.
	/// </summary>
	IEnumerator CoTextControllEnd(){
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		UIRootObj.SetActive(true);
		isMove = true;
		isTapStart = true;
	}
	public void TextControllGameEnd(){
		StartCoroutine(CoTextControllGameEnd());
	}
	IEnumerator CoTextControllGameEnd(){
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		LinkEndPanelScript.OpenEndPanel();
	}
	void SetQuit(){
		QuitCoroutine = StartCoroutine(SetQuitAgain());
	}
	/// <summary>
	/// Alpha rises from 0 to 1 during the first second, holds at 1 during the second and falls back
	/// to 0 during the third; for example, Timer = 2.5 gives alpha 0.5. The loop yields before it
	/// tests GetKeyDown, so the Escape press that opened the overlay is not counted as the second
	/// press.
	/// </summary>
	IEnumerator SetQuitAgain(){
		isQuit = true;
		float Timer = 0;
		float Timer2 = 0;
		Color c = new Color(1,1,1,0);
		OuitImageObj.SetActive(true);
		OuitImageObj.GetComponent<Image>().color = c;
		while(Timer < 3){
			yield return 0;
			Timer += Time.deltaTime;
			if(Timer < 1){
				Timer2 = Timer;
			}
			if(Timer >= 1 && Timer < 2){
				Timer2 = 1;
			}
			if(Timer > 2){
				Timer2 = 3 - Timer;
			}
			if(Timer2 < 0){
				Timer2 = 0;
			}
			c.a = Timer2;
			OuitImageObj.GetComponent<Image>().color = c;
			if(Input.GetKeyDown(KeyCode.Escape)){
				SetSceneLoad();
			}
		}
		OuitImageObj.SetActive(false);
		isQuit = false;
	}
	/// <summary>
	/// Setting the flag tells SetRoom to skip its movement sound for the current action.
	/// </summary>
	public void UseItemSound(){
		LinkSoundScript.PlaySound(4,1);
		isSoundUseItem = true;
	}
	public void IdouSound(){
		LinkSoundScript.PlaySound(18,0.5f);
	}
	public void KakudaiSound(){
		LinkSoundScript.PlaySound(2,1);
	}
	public void KeyKachaSound(){
		LinkSoundScript.PlaySound(20,1);
	}
	public void OpenDoorSound(){
		LinkSoundScript.PlaySound(21,1);
	}
	/// <summary>
	/// Waits one frame, then plays the success sound only if the children "X0", "XX1", "XXX2" and
	/// "XXXX3" of the room LinkChangeRoom.X0Current are all active. If Transform.Find finds no
	/// child with one of these names, it returns null and reading gameObject throws.
	/// </summary>
	IEnumerator CoCheckCookieSound(){
		int roomno = LinkChangeRoom.X0Current;
		string A = "X";
		string B = "XX";
		string C = "XXX";
		string D = "XXXX";
		string s0 = "0";
		string s1 = "1";
		string s2 = "2";
		string s3 = "3";
		isSoundUseItem = true;
		yield return 0;
		if( (RoomObj[roomno].transform.Find(A+s0).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(B+s1).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(C+s2).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(D+s3).gameObject.activeSelf) ){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}else{
			UseItemSound();
		}
	}
	/// <summary>
	/// Same check as the X version, but with the "Z"-prefixed children of the room
	/// LinkChangeRoom.Z0Current.
	/// </summary>
	IEnumerator CoCheckPenPenSound(){
		int roomno = LinkChangeRoom.Z0Current;
		string A = "Z";
		string B = "ZZ";
		string C = "ZZZ";
		string D = "ZZZZ";
		string s0 = "0";
		string s1 = "1";
		string s2 = "2";
		string s3 = "3";
		isSoundUseItem = true;
		yield return 0;
		if( (RoomObj[roomno].transform.Find(A+s0).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(B+s1).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(C+s2).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(D+s3).gameObject.activeSelf) ){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}else{
			UseItemSound();
		}
	}
	/// <summary>
	/// Same "Z" child check, fixed to room 23.
	/// </summary>
	IEnumerator CoCheckDollSound(){
		int roomno = 23;
		string A = "Z";
		string B = "ZZ";
		string C = "ZZZ";
		string D = "ZZZZ";
		string s0 = "0";
		string s1 = "1";
		string s2 = "2";
		string s3 = "3";
		isSoundUseItem = true;
		yield return 0;
		if( (RoomObj[roomno].transform.Find(A+s0).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(B+s1).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(C+s2).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(D+s3).gameObject.activeSelf) ){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}else{
			UseItemSound();
		}
	}
	IEnumerator CoCheckFoodSound(){
		int roomno = 16;
		string A = "Z";
		string B = "ZZ";
		string C = "ZZZ";
		string D = "ZZZZ";
		// The digits are shuffled, so the names checked are "Z3", "ZZ2", "ZZZ0" and "ZZZZ1" in
		// room 16, and NazoFlag[44] must also be 1.
		string s0 = "3";
		string s1 = "2";
		string s2 = "0";
		string s3 = "1";
		isSoundUseItem = true;
		yield return 0;
		if( (RoomObj[roomno].transform.Find(A+s0).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(B+s1).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(C+s2).gameObject.activeSelf) &&
			(RoomObj[roomno].transform.Find(D+s3).gameObject.activeSelf) &&
			LinkChangeRoom.NazoFlag[44] == 1){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}else{
			UseItemSound();
		}
	}
	IEnumerator CoCheckPutSound(){
		isSoundUseItem = true;
		yield return 0;
		// Plays the success sound only when room 2's children "J", "K", "L" and "M" are all
		// active.
		if( (RoomObj[2].transform.Find("J").gameObject.activeSelf) &&
			(RoomObj[2].transform.Find("K").gameObject.activeSelf) &&
			(RoomObj[2].transform.Find("L").gameObject.activeSelf) &&
			(RoomObj[2].transform.Find("M").gameObject.activeSelf) ){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}else{
			UseItemSound();
		}
	}
	IEnumerator CoBreakButaSound(){
		isSoundUseItem = true;
		yield return 0;
		LinkPuzzleScript.BreakeButaSound();
	}
	/// <summary>
	/// Ending sequence. It blocks input, stops the timer and sets isEnding so that Escape no longer
	/// opens the quit overlay. EndImageObj fades in over one second, and the EndFals objects are
	/// hidden while it covers the screen. After a 0.5 s pause the background is shown and the image
	/// fades out again, and then LinkTextController.ChangeStart is called.
	/// </summary>
	IEnumerator CoOpenDoorSound(){
		isSoundUseItem = true;
		isMove = false;
		isTapStart = false;
		isEnding = true;
		yield return 0;
		OpenDoorSound();
		RoomUIObj[0].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		EndImageObj.SetActive(true);
		float Timer = 0;
		Color c = new Color(1,1,1,0);
		while(Timer < 1){
			Timer += Time.deltaTime;
			c.a = Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		EndFalsObjA.SetActive(false);
		EndFalsObjB.SetActive(false);
		EndFalsObjC.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Timer = 0;
		EndImageBGObj.SetActive(true);
		while(Timer < 1){
			Timer += Time.deltaTime;
			c.a = 1-Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		EndImageObj.SetActive(false);
		LinkTextController.ChangeStart();
	}
	/// <summary>
	/// The one-frame wait lets SetRoom finish its own call for this key first. Once flags 33, 34
	/// and 35 are all 1, it plays the open sound and applies change 36 half a second later.
	/// </summary>
	IEnumerator CoCheckUseKey(){
		isSoundUseItem = true;
		yield return 0;
		if(LinkChangeRoom.NazoFlag[33] == 1 &&
			LinkChangeRoom.NazoFlag[34] == 1 &&
			LinkChangeRoom.NazoFlag[35] == 1){
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			yield return new WaitForSeconds(0.5f);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(36);
		}else{
			UseItemSound();
		}
	}
}
