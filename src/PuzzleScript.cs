/*
 * Runs the room's small puzzles and the coin machine. A selector button opens one of the PanelObj
 * panels, per-puzzle button handlers change stored dial values or tap logs and swap sprites, and
 * matching OK handlers compare that state with a fixed combination. State shared across handlers
 * is the GuiManager's isMove flag, which PushPanelOpenButton clears and each panel close or solve
 * path sets again, together with SetImageRayCast, which stops the current room's UI images from
 * taking touches while a panel is up. On a match a handler hides its panel, sets
 * ChangeRoom.RoomChangeNum to 1, calls SetChangeRoom with a per-puzzle number and plays the
 * success sound; a miss plays a different sound and keeps the entered state. The apple, flow, hana
 * and iro puzzles use no panel: they toggle named children under GuiManager.RoomObj and test the
 * goal after every press, while the coin machine consumes a coin item and runs a timed coroutine
 * that grants another item.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PuzzleScript : MonoBehaviour {

	public GuiManager           LinkGuiManager;						//GuiManagerスクリプトへのリンク
	public ItemBox              LinkItemBox;						//ItemBoxスクリプトへのリンク
	public ChangeRoom           LinkChangeRoom;						//ChangeRoomスクリプトへのリンク
	public SoundScript          LinkSoundScript;					//SoundScriptスクリプトへのリンク
	public SetNativeAd          LinkSetNativeAd;					//SetNativeAdスクリプトへのリンク

	public GameObject           PuzzleObj;							//Puzzle用オブジェクト
	/// <summary>
	/// Indexed by the Num passed to PushPanelOpenButton and PushCloseButton: 0 is the coin machine,
	/// 1 Rand, 2 Poke, 3 Fude, 4 Souji, 5 Keisan, 6 Curtain, 7 Hiraki, 8 Kin and 9 Enpi; each OK
	/// handler hides its own index on success.
	/// </summary>
	public GameObject[]         PanelObj;							//Puzzle用パネルオブジェクト
	public GameObject           GachaRootObj;						//Gacha用オブジェクト
	/// <summary>
	/// Shown for the first 1.2 seconds of CoPushGachaCoinButton, then hidden before the machine
	/// animation starts.
	/// </summary>
	public GameObject           GachaCoinObj;						//Gacha投入中オブジェクト
	/// <summary>
	/// A is the idle prompt and B the one shown during the result phase; the coroutine and
	/// PushCloseButton both return to A on, B off.
	/// </summary>
	public GameObject           GachaCoinIreruObjA;					//コイン入れてね表示オブジェクトA
	public GameObject           GachaCoinIreruObjB;					//コイン入れてね表示オブジェクトB
	/// <summary>
	/// Window100 is the idle texture set on both gacha materials when the panel opens and when a
	/// run ends; Window50 replaces it for the result phase.
	/// </summary>
	public Texture              Window100;							//100UI
	public Texture              Window50;							//50UI
	public Material             GachaMat;							//ガチャUIマテリアル
	public Material             GachaWindowMat;						//ガチャウィンドウUIマテリアル
	public GameObject           HazureEffObj;						//ハズレ用エフェクト


	/// <summary>
	/// True from the moment a coin is accepted until the coroutine finishes, about 7.2 seconds
	/// later; while set, PushGachaCoinButton and PushCloseButton both return at once.
	/// </summary>
	public bool                 isGachaPlay;						//ガチャプレイ中フラグ

	public GameObject[]         RandButton;     					//乱数用ボタン
	public GameObject[]         RandImage;      					//乱数用イメージ
	public Sprite[]             RandSpriteA;    					//乱数用スプライトA
	public Sprite[]             RandSpriteB;    					//乱数用スプライトB
	public Sprite[]             RandSpriteC;    					//乱数用スプライトC
	/// <summary>
	/// Current sprite index of each Rand dial; dial i shows RandSpriteA, B or C by position,
	/// indexed by Rand[i]. The wrap in PushRandButton uses RandSpriteA.Length for every dial, so B
	/// and C need at least that many sprites.
	/// </summary>
	public int[]                Rand;           					//乱数用番号

	public GameObject[]         PokeButton;     					//ポケモン用ボタン
	public GameObject[]         PokeImage;      					//ポケモン用イメージ
	public Sprite[]             PokeSpriteA;    					//ポケモン用スプライトA
	public Sprite[]             PokeSpriteB;    					//ポケモン用スプライトB
	public Sprite[]             PokeSpriteC;    					//ポケモン用スプライトC
	public Sprite[]             PokeSpriteD;    					//ポケモン用スプライトD
	/// <summary>
	/// Current sprite index of each of the four Poke dials, kept the same way as Rand; all dials
	/// wrap at PokeSpriteA.Length.
	/// </summary>
	public int[]                Poke;           					//ポケモン用番号

	public GameObject[]         FudeButton;     					//筆用ボタン
	public GameObject[]         FudeImage;      					//筆用イメージ
	public Sprite[]             FudeSpriteA;    					//筆用スプライトA
	public Sprite[]             FudeSpriteB;    					//筆用スプライトB
	public Sprite[]             FudeSpriteC;    					//筆用スプライトC
	public Sprite[]             FudeSpriteD;    					//筆用スプライトD
	public Sprite[]             FudeSpriteE;    					//筆用スプライトE
	public Sprite[]             FudeSpriteF;    					//筆用スプライトF
	/// <summary>
	/// Current sprite index of each of the six Fude dials; all dials wrap at FudeSpriteA.Length.
	/// </summary>
	public int[]                Fude;           					//筆用番号

	public GameObject[]         SoujiButton;    					//掃除用ボタン
	public GameObject[]         SoujiImage;     					//掃除用イメージ
	public Sprite[]             SoujiSpriteA;   					//掃除用スプライトA
	public Sprite[]             SoujiSpriteB;   					//掃除用スプライトB
	public Sprite[]             SoujiSpriteC;   					//掃除用スプライトC
	public Sprite[]             SoujiSpriteD;   					//掃除用スプライトD
	public Sprite[]             SoujiSpriteE;   					//掃除用スプライトE
	public Sprite[]             SoujiSpriteF;   					//掃除用スプライトF
	public Sprite[]             SoujiSpriteG;   					//掃除用スプライトG
	public Sprite[]             SoujiSpriteH;   					//掃除用スプライトH
	/// <summary>
	/// Current sprite index of each of the eight Souji dials; all dials wrap at
	/// SoujiSpriteA.Length.
	/// </summary>
	public int[]                Souji;          					//掃除用番号
	
	public GameObject[]         KeisanButton;   					//計算用ボタン
	public GameObject[]         KeisanImage;    					//計算用イメージ
	public Sprite[]             KeisanSpriteA;  					//計算用スプライトA
	public Sprite[]             KeisanSpriteB;  					//計算用スプライトB
	public Sprite[]             KeisanSpriteC;  					//計算用スプライトC
	/// <summary>
	/// Current sprite index of each of the three Keisan dials; all dials wrap at
	/// KeisanSpriteA.Length.
	/// </summary>
	public int[]                Keisan;         					//計算用番号

	public GameObject[]         CurtainButton;  					//カーテン用ボタン
	public GameObject[]         CurtainImage;   					//カーテン用イメージ
	public Sprite[]             CurtainSpriteA; 					//カーテン用スプライトA
	public Sprite[]             CurtainSpriteB; 					//カーテン用スプライトB
	public Sprite[]             CurtainSpriteC; 					//カーテン用スプライトC
	public Sprite[]             CurtainSpriteD; 					//カーテン用スプライトD
	/// <summary>
	/// Current sprite index of each of the four Curtain dials; all dials wrap at
	/// CurtainSpriteA.Length.
	/// </summary>
	public int[]                Curtain;        					//カーテン用番号

	public GameObject[]         HirakiButton;   					//開き用ボタン
	public GameObject[]         HirakiImage;    					//開き用イメージ
	public Sprite[]             HirakiSpriteA;  					//開き用スプライトA
	public Sprite[]             HirakiSpriteB;  					//開き用スプライトB
	public Sprite[]             HirakiSpriteC;  					//開き用スプライトC
	/// <summary>
	/// Current sprite index of each of the three Hiraki dials; all dials wrap at
	/// HirakiSpriteA.Length.
	/// </summary>
	public int[]                Hiraki;         					//開き用番号

	/// <summary>
	/// Ordered log of the Num values pressed in the Kin puzzle, one slot per press; KinButtonObj[k]
	/// is the marker shown once slot k is filled.
	/// </summary>
	public int[]                KinButton;      					//金用ボタン
	public GameObject[]         KinButtonObj;   					//金用ボタンオブジェクト
	/// <summary>
	/// Number of filled KinButton slots, 0 to 4; PushKinButton resets it to 0 on the fifth press.
	/// </summary>
	public int                  KinNum;         					//上記アクセスカウント

	/// <summary>
	/// Ordered log of up to five Enpi presses; slot k's marker in EnpiButtonObj takes its sprite
	/// from the k-th of EnpiSpriteA to EnpiSpriteE, indexed by the pressed Num.
	/// </summary>
	public int[]                EnpiButton;     					//宴会用ボタン
	public Sprite[]             EnpiSpriteA;								//宴会用スプライト
	public Sprite[]             EnpiSpriteB;	
	public Sprite[]             EnpiSpriteC;
	public Sprite[]             EnpiSpriteD;
	public Sprite[]             EnpiSpriteE;
	public GameObject[]         EnpiButtonObj;  					//宴会用ボタンオブジェクト
	/// <summary>
	/// Number of filled EnpiButton slots, 0 to 5; the sixth press resets it to 0.
	/// </summary>
	public int                  EnpiNum;        					//上記アクセスカウント

	public Image[]              AppleButtonImage;					//リンゴ用ボタンイメージ
	public Sprite[]             AppleButtonSprite;					//リンゴ用ボタンスプライト

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//パズル用オブジェクトを開く
	public  void     OpenBoxPanel(int Num){
		
		
	}

	//パズル用オブジェクトを閉じる
	public  void     ClosePuzzlePanel(){

		// Only hides every panel; it leaves isMove, the room UI raycasts and the coin machine
		// objects as they are, unlike PushCloseButton.
		for(int i=0;i<PanelObj.Length;i++){
			
			PanelObj[i].SetActive(false);

		}
		
	}
	
	//パズル選択用ボタン押された時
	public  void     PushPanelOpenButton(int Num){

		//動作中は操作しない
		if(!LinkGuiManager.isMove){ return; }

		//ガチャ用
		if(Num==0){

			// Coin machine: no completion flag is checked, so this branch always reaches the
			// shared open steps at the end of the method; the isMove guard above means nothing
			// opens while another panel is up.
			GachaRootObj.SetActive(true);

			// Set here and cleared in PushCloseButton, so it stays true for as long as the machine
			// panel is open.
			LinkItemBox.isItemBoxSelect = true;

			// Both materials go back to the idle texture, in case a previous run left them on
			// Window50.
			GachaMat.mainTexture = Window100;
			GachaWindowMat.mainTexture = Window100;
			
			// Children "0" and "9" of RoomUIObj[1] are hidden while the machine is open;
			// PushCloseButton shows them again.
			LinkGuiManager.RoomUIObj[1].transform.Find("0").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[1].transform.Find("9").gameObject.SetActive(false);

			// The native ad is closed here and restarted with SetPlayNativeAd when this panel
			// closes.
			LinkSetNativeAd.ColseNativeAd();
			
		}
		
		//乱数用
		if(Num==1){

			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[4]==1){ return; }

			// Each dial is set back to index 0 and its image to sprite 0, so a reopened panel
			// always starts from the first sprite rather than the last attempt; the same reset
			// pattern is used for the other dial puzzles below.
			for(int i=0;i<Rand.Length;i++){
				
				        Rand[i] = 0;
				
				if(i==0){ RandImage[i].GetComponent<Image>().sprite=RandSpriteA[Rand[i]]; }
				if(i==1){ RandImage[i].GetComponent<Image>().sprite=RandSpriteB[Rand[i]]; }
				if(i==2){ RandImage[i].GetComponent<Image>().sprite=RandSpriteC[Rand[i]]; }
				
				
			}
		}
		
		//ポケモン用
		if(Num==2){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[4]!=1 || LinkChangeRoom.NazoFlag[5]==1){ return; }
			
			// Poke opens only after NazoFlag[4] is 1, which is also what stops Rand from opening,
			// and only until NazoFlag[5] becomes 1.
			for(int i=0;i<Poke.Length;i++){
				
				Poke[i] = 0;
				
				if(i==0){ PokeImage[i].GetComponent<Image>().sprite=PokeSpriteA[Poke[i]]; }
				if(i==1){ PokeImage[i].GetComponent<Image>().sprite=PokeSpriteB[Poke[i]]; }
				if(i==2){ PokeImage[i].GetComponent<Image>().sprite=PokeSpriteC[Poke[i]]; }
				if(i==3){ PokeImage[i].GetComponent<Image>().sprite=PokeSpriteD[Poke[i]]; }

			}
		}

		//筆用
		if(Num==3){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[9]==1){ return; }
			
			// Fude resets its six dials; it will not open once NazoFlag[9] is 1.
			for(int i=0;i<Fude.Length;i++){
				
				Fude[i] = 0;
				
				if(i==0){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteA[Fude[i]]; }
				if(i==1){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteB[Fude[i]]; }
				if(i==2){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteC[Fude[i]]; }
				if(i==3){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteD[Fude[i]]; }
				if(i==4){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteE[Fude[i]]; }
				if(i==5){ FudeImage[i].GetComponent<Image>().sprite=FudeSpriteF[Fude[i]]; }

			}
		}

		//掃除用
		if(Num==4){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[10]==1){ return; }
			
			// Souji resets its eight dials; it will not open once NazoFlag[10] is 1.
			for(int i=0;i<Souji.Length;i++){
				
				Souji[i] = 0;
				
				if(i==0){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteA[Souji[i]]; }
				if(i==1){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteB[Souji[i]]; }
				if(i==2){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteC[Souji[i]]; }
				if(i==3){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteD[Souji[i]]; }
				if(i==4){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteE[Souji[i]]; }
				if(i==5){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteF[Souji[i]]; }
				if(i==6){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteG[Souji[i]]; }
				if(i==7){ SoujiImage[i].GetComponent<Image>().sprite=SoujiSpriteH[Souji[i]]; }
				
			}
		}

		//計算用
		if(Num==5){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[11]==1){ return; }
			
			// Keisan resets its three dials; it will not open once NazoFlag[11] is 1.
			for(int i=0;i<Keisan.Length;i++){
				
				Keisan[i] = 0;
				
				if(i==0){ KeisanImage[i].GetComponent<Image>().sprite=KeisanSpriteA[Keisan[i]]; }
				if(i==1){ KeisanImage[i].GetComponent<Image>().sprite=KeisanSpriteB[Keisan[i]]; }
				if(i==2){ KeisanImage[i].GetComponent<Image>().sprite=KeisanSpriteC[Keisan[i]]; }
				
			}
		}
		
		//カーテン用
		if(Num==6){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[12]==1){ return; }
			
			// Curtain resets its four dials; it will not open once NazoFlag[12] is 1.
			for(int i=0;i<Curtain.Length;i++){
				
				Curtain[i] = 0;
				
				if(i==0){ CurtainImage[i].GetComponent<Image>().sprite=CurtainSpriteA[Curtain[i]]; }
				if(i==1){ CurtainImage[i].GetComponent<Image>().sprite=CurtainSpriteB[Curtain[i]]; }
				if(i==2){ CurtainImage[i].GetComponent<Image>().sprite=CurtainSpriteC[Curtain[i]]; }
				if(i==3){ CurtainImage[i].GetComponent<Image>().sprite=CurtainSpriteD[Curtain[i]]; }

			}
		}

		//開き用
		if(Num==7){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[13]==1){ return; }
			
			// Hiraki resets its three dials; it will not open once NazoFlag[13] is 1.
			for(int i=0;i<Hiraki.Length;i++){
				
				Hiraki[i] = 0;
				
				if(i==0){ HirakiImage[i].GetComponent<Image>().sprite=HirakiSpriteA[Hiraki[i]]; }
				if(i==1){ HirakiImage[i].GetComponent<Image>().sprite=HirakiSpriteB[Hiraki[i]]; }
				if(i==2){ HirakiImage[i].GetComponent<Image>().sprite=HirakiSpriteC[Hiraki[i]]; }

			}
		}

		//金インゴット用
		if(Num==8){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[14]==1){ return; }
			
			// Kin clears every logged press and hides every marker, so each opening starts an
			// empty sequence.
			for(int i=0;i<KinButton.Length;i++){
				
				KinButton[i] = 0;
				
				KinButtonObj[i].SetActive(false);

				
			}

			// With the count at 0 the next PushKinButton call writes slot 0.
			KinNum = 0;

		}

		//宴会料理用
		if(Num==9){
			
			
			//使用済みなら処理しない
			if(LinkChangeRoom.NazoFlag[15]==1){ return; }
			
			// Enpi clears its log and hides its markers the same way; it will not open once
			// NazoFlag[15] is 1.
			for(int i=0;i<EnpiButton.Length;i++){
				
				EnpiButton[i] = 0;
				
				EnpiButtonObj[i].SetActive(false);


			}

			// With the count at 0 the next PushEnpiButton call writes slot 0.
			EnpiNum = 0;

		}

		// Shared tail, reached by every Num that did not return early, including Num values with
		// no branch above.
		PushPuzzleOpenSound();



		// PanelObj must have an entry for every Num a selector button passes.
		PanelObj[Num].SetActive(true);

		// Clearing isMove blocks this selector and the apple, flow, hana and iro handlers until
		// PushCloseButton or a solved OK handler sets it back.
		LinkGuiManager.isMove = false;
		// Turns off touch hits on the current room's UI images so taps reach only the open panel.
		SetImageRayCast(false);
		
	}
	
	//パズル終了
	public  void     PushCloseButton(int Num){

		//ガチャ中は処理しない
		if(isGachaPlay){ return; }
		
		// Only isGachaPlay is checked, not isMove, so a panel can be closed at any time except
		// during a coin machine run.
		PushPuzzleCloseSound();

		// The panel is hidden before the Num 0 extras, so every panel, including the machine's,
		// goes through the same first step.
		PanelObj[Num].SetActive(false);

		//ガチャ用
		if(Num==0){

			// Undoes each step the Num 0 branch of PushPanelOpenButton took: the machine root, the
			// item box selection flag, the hidden room UI children and the ad.
			GachaRootObj.SetActive(false);

			LinkItemBox.isItemBoxSelect = false;
			
			// Puts the prompts back to the idle pair, matching the state the coroutine leaves at
			// the end of a run.
			GachaCoinIreruObjA.SetActive(true);
			GachaCoinIreruObjB.SetActive(false);

			
			LinkGuiManager.RoomUIObj[1].transform.Find("0").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[1].transform.Find("9").gameObject.SetActive(true);

			LinkSetNativeAd.SetPlayNativeAd();

		}

		// Restores room input and touch hits; without this the selector would stay blocked after
		// closing.
		LinkGuiManager.isMove = true;
		SetImageRayCast(true);

	}





	//宴会料理用ボタンが押された時
	public  void     PushEnpiButton(int Num){
		
		// Every press plays the button sound, including the press that overflows and resets.
		PushPuzzleButtonSound();
		
		// The count is raised before the check, so presses 1 to 5 fill slots 0 to 4 and the sixth
		// press makes it 6 and takes the reset branch instead of storing anything. Example: after
		// four presses EnpiNum is 4; a press with Num 3 makes it 5, stores 3 in slot 4 and shows
		// marker 4 with EnpiSpriteE[3].
		EnpiNum++;
		
		//上限行くまで処理
		if(EnpiNum<6){
			
			EnpiButton[EnpiNum-1] = Num;
			
			EnpiButtonObj[EnpiNum-1].SetActive(true);

			// Slot position picks the sprite array and the pressed Num picks the sprite, so each
			// EnpiSprite array needs an entry for every Num a button can send.
			if(EnpiNum-1==0){ EnpiButtonObj[EnpiNum-1].GetComponent<Image>().sprite=EnpiSpriteA[Num]; }
			if(EnpiNum-1==1){ EnpiButtonObj[EnpiNum-1].GetComponent<Image>().sprite=EnpiSpriteB[Num]; }
			if(EnpiNum-1==2){ EnpiButtonObj[EnpiNum-1].GetComponent<Image>().sprite=EnpiSpriteC[Num]; }
			if(EnpiNum-1==3){ EnpiButtonObj[EnpiNum-1].GetComponent<Image>().sprite=EnpiSpriteD[Num]; }
			if(EnpiNum-1==4){ EnpiButtonObj[EnpiNum-1].GetComponent<Image>().sprite=EnpiSpriteE[Num]; }
			
		}else{
			
			//上限オーバーしたら全てのデータをリセット、オブジェクトを非表示
			
			for(int i=0;i<EnpiButton.Length;i++){
				
				// Overflow wipes the whole log and hides every marker, so the player restarts the
				// sequence from the first slot.
				EnpiButton[i] = 0;
				
				EnpiButtonObj[i].SetActive(false);
				
				
			}
			
			EnpiNum = 0;
			
		}
		
	}
	
	//宴会料理パズルOKフラグが押された時
	public  void     PushEnpiOKButton(){

		//正解なら
		if(EnpiNum==5){

			// Exactly five entries are needed; with fewer, or after a reset, the method plays the
			// miss sound and keeps the entries already logged.
			if(EnpiButton[0] == 2 && EnpiButton[1] == 1 && EnpiButton[2] == 4 && EnpiButton[3] == 0 && EnpiButton[4] == 3){

				// Solve sequence shared by all panel puzzles: hide the panel, set RoomChangeNum to
				// 1 before calling SetChangeRoom, give input back through isMove, play the success
				// sound, then restore touch hits.
				PanelObj[9].SetActive(false);


				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom(15);


				LinkGuiManager.isMove = true;
				
				PushPuzzleOkOpenSound();
				SetImageRayCast(true);
				
			}else{
				
				PushPuzzleOkSound();
				
			}
		
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}
	




	//インゴット用ボタンが押された時
	public  void     PushKinButton(int Num){
		
		PushPuzzleButtonSound();

		// Same press log as Enpi with four slots: presses 1 to 4 fill slots 0 to 3 and the fifth
		// press raises KinNum to 5 and resets everything.
		KinNum++;
		
		//上限行くまで処理
		if(KinNum<5){
			
			// Only the pressed value and a marker are stored; Kin markers keep whatever sprite
			// they already have.
			KinButton[KinNum-1] = Num;
			
			KinButtonObj[KinNum-1].SetActive(true);
			
		}else{
			
			//上限オーバーしたら全てのデータをリセット、オブジェクトを非表示

			for(int i=0;i<KinButton.Length;i++){
				
				// Overflow wipes the log and hides every marker.
				KinButton[i] = 0;
				
				KinButtonObj[i].SetActive(false);
				
				
			}
			
			KinNum = 0;
			
		}
		
	}
	
	//インゴットパズルOKフラグが押された時
	public  void     PushKinOKButton(){


		//正解なら
		if(KinNum==4 ){

			// Checked only when all four slots are filled; the same value may appear in more than
			// one slot.
			if(KinButton[0] == 0 && KinButton[1] == 4 && KinButton[2] == 0 && KinButton[3] == 1){
				
				
				PanelObj[8].SetActive(false);
				
				
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom(14);
				
				
				LinkGuiManager.isMove = true;
				
				PushPuzzleOkOpenSound();
				SetImageRayCast(true);
				
			}else{
				
				PushPuzzleOkSound();
				
			}
			
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}
	

	//開きパズルボタンが押された時
	public  void     PushHirakiButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial by one and wrap to 0 when it reaches HirakiSpriteA.Length. Example: with
		// six sprites the values run 0 to 5, and a press at 5 goes back to 0.
		Hiraki[Num]++;
		if(Hiraki[Num]==HirakiSpriteA.Length){ Hiraki[Num]=0; }
		
		
		// Num 0 to 2 each map to their own sprite array; any other Num changes the counter but no
		// image.
		if(Num==0){ HirakiImage[Num].GetComponent<Image>().sprite=HirakiSpriteA[Hiraki[Num]]; }
		if(Num==1){ HirakiImage[Num].GetComponent<Image>().sprite=HirakiSpriteB[Hiraki[Num]]; }
		if(Num==2){ HirakiImage[Num].GetComponent<Image>().sprite=HirakiSpriteC[Hiraki[Num]]; }
		
	}
	
	//開きパズルOKフラグが押された時
	public  void     PushHirakiOKButton(){
		
		//正解なら
		if(Hiraki[0]==5 && Hiraki[1]==3 && Hiraki[2]==0){
			
			// The combination needs Hiraki[0] to reach 5, so HirakiSpriteA must hold at least six
			// sprites for this puzzle to be solvable.
			PanelObj[7].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(13);


			LinkGuiManager.isMove = true;
			
			PushPuzzleOkOpenSound();
			SetImageRayCast(true);
			
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//カーテンパズルボタンが押された時
	public  void     PushCurtainButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial and wrap at CurtainSpriteA.Length, as in PushHirakiButton.
		Curtain[Num]++;
		if(Curtain[Num]==CurtainSpriteA.Length){ Curtain[Num]=0; }
		
		
		if(Num==0){ CurtainImage[Num].GetComponent<Image>().sprite=CurtainSpriteA[Curtain[Num]]; }
		if(Num==1){ CurtainImage[Num].GetComponent<Image>().sprite=CurtainSpriteB[Curtain[Num]]; }
		if(Num==2){ CurtainImage[Num].GetComponent<Image>().sprite=CurtainSpriteC[Curtain[Num]]; }
		if(Num==3){ CurtainImage[Num].GetComponent<Image>().sprite=CurtainSpriteD[Curtain[Num]]; }
		
	}
	
	//カーテンパズルOKフラグが押された時
	public  void     PushCurtainOKButton(){
		
		//正解なら
		if(Curtain[0]==4 && Curtain[1]==4 && Curtain[2]==4 && Curtain[3]==5){
			
			// The combination needs dial 3 to reach 5, so CurtainSpriteA must hold at least six
			// sprites.
			PanelObj[6].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(12);



			LinkGuiManager.isMove = true;
			
			PushPuzzleOkOpenSound();
			SetImageRayCast(true);
			
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//計算パズルボタンが押された時
	public  void     PushKeisanButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial and wrap at KeisanSpriteA.Length.
		Keisan[Num]++;
		if(Keisan[Num]==KeisanSpriteA.Length){ Keisan[Num]=0; }
		
		
		if(Num==0){ KeisanImage[Num].GetComponent<Image>().sprite=KeisanSpriteA[Keisan[Num]]; }
		if(Num==1){ KeisanImage[Num].GetComponent<Image>().sprite=KeisanSpriteB[Keisan[Num]]; }
		if(Num==2){ KeisanImage[Num].GetComponent<Image>().sprite=KeisanSpriteC[Keisan[Num]]; }
		
	}
	
	//計算パズルOKフラグが押された時
	public  void     PushKeisanOKButton(){
		
		//正解なら
		if(Keisan[0]==1 && Keisan[1]==2 && Keisan[2]==1){
			
			// The combination needs dial 1 to reach 2, so KeisanSpriteA must hold at least three
			// sprites.
			PanelObj[5].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(11);


			LinkGuiManager.isMove = true;
			
			PushPuzzleOkOpenSound();
			SetImageRayCast(true);
			
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//掃除パズルボタンが押された時
	public  void     PushSoujiButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial and wrap at SoujiSpriteA.Length; Num 0 to 7 select the eight sprite
		// arrays.
		Souji[Num]++;
		if(Souji[Num]==SoujiSpriteA.Length){ Souji[Num]=0; }
		
		
		if(Num==0){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteA[Souji[Num]]; }
		if(Num==1){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteB[Souji[Num]]; }
		if(Num==2){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteC[Souji[Num]]; }
		if(Num==3){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteD[Souji[Num]]; }
		if(Num==4){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteE[Souji[Num]]; }
		if(Num==5){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteF[Souji[Num]]; }
		if(Num==6){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteG[Souji[Num]]; }
		if(Num==7){ SoujiImage[Num].GetComponent<Image>().sprite=SoujiSpriteH[Souji[Num]]; }
		
	}
	
	//掃除パズルOKフラグが押された時
	public  void     PushSoujiOKButton(){
		
		//正解なら
		if(Souji[0]==1 && Souji[1]==0 && Souji[2]==1 && Souji[3]==0 && Souji[4]==1 && Souji[5]==0 && Souji[6]==1 && Souji[7]==0){
			
			// The combination only uses values 0 and 1, so two sprites per dial are enough for it
			// to be reachable.
			PanelObj[4].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(10);


			LinkGuiManager.isMove = true;
			
			PushPuzzleOkOpenSound();
			SetImageRayCast(true);
			
		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//筆パズルボタンが押された時
	public  void     PushFudeButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial and wrap at FudeSpriteA.Length; Num 0 to 5 select the six sprite arrays.
		Fude[Num]++;
		if(Fude[Num]==FudeSpriteA.Length){ Fude[Num]=0; }
		
		
		if(Num==0){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteA[Fude[Num]]; }
		if(Num==1){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteB[Fude[Num]]; }
		if(Num==2){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteC[Fude[Num]]; }
		if(Num==3){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteD[Fude[Num]]; }
		if(Num==4){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteE[Fude[Num]]; }
		if(Num==5){ FudeImage[Num].GetComponent<Image>().sprite=FudeSpriteF[Fude[Num]]; }

	}

	//筆パズルOKフラグが押された時
	public  void     PushFudeOKButton(){
		
		//正解なら
		if(Fude[0]==1 && Fude[1]==0 && Fude[2]==1 && Fude[3]==0 && Fude[4]==1 && Fude[5]==0){

			// The combination only uses values 0 and 1 across the six dials.
			PanelObj[3].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(9);


			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound();
			SetImageRayCast(true);

		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//ポケモンパズルボタンが押された時
	public  void     PushPokeButton(int Num){
		
		PushPuzzleButtonSound();
		
		// Raise the dial and wrap at PokeSpriteA.Length.
		Poke[Num]++;
		if(Poke[Num]==PokeSpriteA.Length){ Poke[Num]=0; }
		
		
		if(Num==0){ PokeImage[Num].GetComponent<Image>().sprite=PokeSpriteA[Poke[Num]]; }
		if(Num==1){ PokeImage[Num].GetComponent<Image>().sprite=PokeSpriteB[Poke[Num]]; }
		if(Num==2){ PokeImage[Num].GetComponent<Image>().sprite=PokeSpriteC[Poke[Num]]; }
		if(Num==3){ PokeImage[Num].GetComponent<Image>().sprite=PokeSpriteD[Poke[Num]]; }
		
	}
	
	//ポケモンパズルOKフラグが押された時
	public  void     PushPokeOKButton(){
		
		//正解なら
		if(Poke[0]==4 && Poke[1]==1 && Poke[2]==2 && Poke[3]==3){

			// The combination needs dial 0 to reach 4, so PokeSpriteA must hold at least five
			// sprites.
			PanelObj[2].SetActive(false);


			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(5);


			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound();
			SetImageRayCast(true);

		}else{
			
			PushPuzzleOkSound();
			
		}
		
	}

	//乱数パズルボタンが押された時
	public  void     PushRandButton(int Num){

		PushPuzzleButtonSound();

		// Raise the dial and wrap at RandSpriteA.Length.
		Rand[Num]++;
		if(Rand[Num]==RandSpriteA.Length){ Rand[Num]=0; }

		if(Num==0){ RandImage[Num].GetComponent<Image>().sprite=RandSpriteA[Rand[Num]]; }
		if(Num==1){ RandImage[Num].GetComponent<Image>().sprite=RandSpriteB[Rand[Num]]; }
		if(Num==2){ RandImage[Num].GetComponent<Image>().sprite=RandSpriteC[Rand[Num]]; }

	}

	//乱数パズルOKフラグが押された時
	public  void     PushRandOKButton(){

		//正解なら
		if(Rand[0]==1 && Rand[1]==0 && Rand[2]==9){

			// The combination needs dial 2 to reach 9, so RandSpriteA must hold at least ten
			// sprites.
			PanelObj[1].SetActive(false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(4);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound();
			SetImageRayCast(true);

		}else{

			PushPuzzleOkSound();

		}

	}
















	//リンゴパズルボタンが押された時
	public void PushApple(string n){

		//判定中は処理しない
		if(!LinkGuiManager.isMove){ return; }
		
		//所持していない場合も処理しない
		if(LinkItemBox.ItemFlag[7]!=1){ return; }
		
		// int.Parse throws FormatException if n is not an integer string, before any state
		// changes.
		int imageNum = int.Parse(n);

		// Counts how many of the children "0" to "7" under RoomObj[11] are active, which is the
		// number of apples currently selected.
		int num = 0;

		for(int i=0;i<8;i++){

			string j = ""+i;

			if(LinkGuiManager.RoomObj[11].transform.Find(j).gameObject.activeSelf){
				num++;
			}
		}

		//選択状態に対する処理
		if(!LinkGuiManager.RoomObj[11].transform.Find(n).gameObject.activeSelf){
			// Selecting is refused once four are active, so at most four stay selected;
			// deselecting is always allowed. Both RoomObj[11] and RoomObj[9] are changed so the
			// two views match.
			if(num<4
			   ){
				
				LinkGuiManager.RoomObj[11].transform.Find(n).gameObject.SetActive(true);
				LinkGuiManager.RoomObj[9].transform.Find(n).gameObject.SetActive(true);
				
				// num is kept equal to the new selected count so it can pick the item sprite
				// below.
				num++;
			}
		}else{
			LinkGuiManager.RoomObj[11].transform.Find(n).gameObject.SetActive(false);
			LinkGuiManager.RoomObj[9].transform.Find(n).gameObject.SetActive(false);
			
			// Example: with three selected, tapping a selected one makes num 2 and the item icon
			// uses AppleItemSprite[2].
			num--;
		}

		int l = 0;
		
		// Finds the first item box slot holding item 7; if none holds it, l stays 0 and slot 0's
		// icon is changed.
		for(int i=0;i<LinkItemBox.BoxItemNum.Length;i++){
			
			if(LinkItemBox.BoxItemNum[i]==7){
				
				l = i;
				break;
				
			}
		}

		// num ranges from 0 to 4 here, so AppleItemSprite needs at least five sprites.
		LinkItemBox.ItemBoxObj[l].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = LinkItemBox.AppleItemSprite[num];

	}


	//リンゴパズルOKボタン
	public void PushAppleOK(){
		
		//判定中は処理しない
		if(!LinkGuiManager.isMove){ return; }
		
		//所持していない場合も処理しない
		if(LinkItemBox.ItemFlag[7]!=1){ return; }
		
		// Because PushApple caps the selection at four, these four children being active means
		// exactly this set is chosen.
		if(LinkGuiManager.RoomObj[11].transform.Find("0").gameObject.activeSelf
			&& LinkGuiManager.RoomObj[11].transform.Find("3").gameObject.activeSelf
			&& LinkGuiManager.RoomObj[11].transform.Find("4").gameObject.activeSelf
			&& LinkGuiManager.RoomObj[11].transform.Find("5").gameObject.activeSelf

		    ){

			// On success the apple item is removed and the room changes, but isMove and the UI
			// raycasts are not touched here.
			LinkItemBox.DelItemBox(7);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(17);
			
			PushPuzzleOkOpenSound();
			
		}else{
			// A miss plays the plain button sound and keeps the current selection.
			PushPuzzleButtonSound();
		}

		
	}



	//あって無いものはその場をタッチしている判定を行わない
	public void SetImageRayCast(bool judge){
		
		//カーソル判定用発射
		foreach (Transform child in LinkGuiManager.RoomUIObj[LinkChangeRoom.NazoFlag[0]].transform){
			
			// foreach over a Transform visits only direct children, so images deeper in the
			// hierarchy keep their raycast setting; the room index comes from NazoFlag[0].
			if(child.gameObject.GetComponent<Image>()){
				child.gameObject.GetComponent<Image>().raycastTarget = judge;
			}
		}
		
	}
	






	//ガチャコインを押すと処理
	public void PushGachaCoinButton(){
		
		//ガチャ中は処理しない
		if(isGachaPlay){ return; }
		
		//コインを持っている場合のみ処理
		if(LinkItemBox.ItemFlag[2]==1
		   || LinkItemBox.ItemFlag[4]==1
		   || LinkItemBox.ItemFlag[16]==1
		   ){
			
			//ガチャが使用可能な場合追加で処理
			if(LinkChangeRoom.NazoFlag[8]==1){
				
				// Set before the item is removed and the coroutine starts, so a second tap in the
				// same moment returns at the guard above.
				isGachaPlay = true;
				
				LinkGuiManager.isMove = false;
				
				// Coin priority: 16 over 4 over 2. Example: holding items 2 and 16 removes 16, and
				// the coroutine later grants 17.
				int Sub = 2;
				
				if(LinkItemBox.ItemFlag[4]==1){ Sub = 4; }
				if(LinkItemBox.ItemFlag[16]==1){ Sub = 16; }
				
				// The coin is removed at once; the reward is only given after the coroutine's
				// waits.
				LinkItemBox.DelItemBox(Sub);

				StartCoroutine(CoPushGachaCoinButton(Sub));
				
				
				
			}
		}
		
		//素晴らしい装飾の場合は即時処理
		if(LinkItemBox.ItemFlag[6]==1){
			
			LinkGuiManager.UseItemSound();
			
			// Removes item 6 and changes the room straight away, with no animation or coroutine.
			LinkItemBox.DelItemBox(6);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(8);
			
		}
		
	}

	/// <summary>
	/// Timed run taking about 7.2 seconds: coin shown, coin sound, machine animation and spin
	/// sound, Window50 result phase, reward, then reset to idle. Num is the coin item removed by
	/// PushGachaCoinButton.
	/// </summary>
	IEnumerator CoPushGachaCoinButton(int Num){
		
		GachaCoinObj.SetActive(true);

		// 0.5 seconds before the coin sound, then a further 0.7 seconds split over two waits
		// before the coin object hides.
		yield return new WaitForSeconds(0.5f);
		GachaCoinSound();
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(0.2f);

		GachaCoinObj.SetActive(false);
		
		// Restarts the "Gacha" state from normalized time 0 on the first layer that has it, so
		// every run plays the animation from its start.
		GachaRootObj.transform.Find("Gacha").gameObject.GetComponent<Animator>().Play("Gacha",-1,0);
		
		GachaKaitenSound();
		
		yield return new WaitForSeconds(2.0f);

		// Both materials switch together so the window and machine show the same texture during
		// the result phase.
		GachaMat.mainTexture = Window50;
		GachaWindowMat.mainTexture = Window50;
		
		GachaCoinIreruObjA.SetActive(false);
		GachaCoinIreruObjB.SetActive(true);
		
		yield return new WaitForSeconds(2.0f);
		
		// Maps coin to reward: 2 gives 3, 4 gives 5, 16 gives 17; any other value keeps the
		// default of 3.
		int itemNum = 3;
		
		if(Num==2){  itemNum = 3;  }
		if(Num==4){  itemNum = 5;  }
		if(Num==16){ itemNum = 17; }
		
		
		// Given two seconds after the result textures appear and two seconds before the reset.
		LinkItemBox.GetItem(itemNum);
		
		yield return new WaitForSeconds(2.0f);
		
		// Returns the materials and prompts to the same idle state that opening the panel sets.
		GachaMat.mainTexture = Window100;
		GachaWindowMat.mainTexture = Window100;
		GachaCoinIreruObjA.SetActive(true);
		GachaCoinIreruObjB.SetActive(false);
		
		// Cleared last, so coins and closing stay blocked until the machine is fully back to idle.
		isGachaPlay = false;

		
	}















	//排水口用ボタンが押された時
	public void PushFlowButton(int Num){
		
		//判定中は処理しない
		if(!LinkGuiManager.isMove){ return; }
		
		// Returns once NazoFlag[12] is 1, with no sound.
		if(LinkChangeRoom.NazoFlag[12]==1){ return; }
		
		// Each Num drives one group of four children under RoomObj[1] (J, K, L, M) through a
		// five-state cycle: none, base, "(1)", "(2)", "(3)", then none again. The else-if chain
		// keeps at most one child of a group active as long as that held before the press.
		if(Num==0){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf==false){
				// From all-off the first press shows the base child.
				LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf){
				// The last state turns the group off entirely, closing the cycle.
				LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(false);
			}
		}
		

		if(Num==1){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(false);
			}
		}
		
		if(Num==2){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(false);
			}
		}
		
		if(Num==3){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(false);
			}
		}


		// Tested after every press, whatever Num was; the goal is J at "(3)", K at "(1)", L at
		// base and M at "(2)".
		if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf
		   ){
			
			// Success changes the room without touching isMove or the UI raycasts; any other state
			// plays the plain button sound.
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(12);
			
			PushPuzzleOkOpenSound();
			
		}else{
			PushPuzzleButtonSound();
		}
		
		
	}














	//花用ボタンが押された時
	public void PushHanaButton(int Num){
		
		//判定中は処理しない
		if(!LinkGuiManager.isMove){ return; }
		
		// Returns once NazoFlag[6] is 1, with no sound.
		if(LinkChangeRoom.NazoFlag[6]==1){ return; }
		
		// Num maps to the groups in reverse: 3 is C, 2 is D, 1 is E and 0 is F. Each group cycles
		// through three states: none, base only, base and "(1)" together, then none.
		if(Num==3){
			
			// If only the "(1)" child were active, none of the three branches matches and the
			// press changes nothing.
			if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf){
				// Both children are turned off in one press, returning the group to its start.
				LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(false);
			}
		}
		

		if(Num==2){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(false);
			}
		}


		if(Num==1){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(false);
			}
		}


		if(Num==0){
			
			if(LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf && LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf){
				LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(false);
			}
		}



		
		// Goal: C at its full state with both children, while D, E and F each show only their base
		// child.
		if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf==false
		   && LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf==false
		   && LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf==false
		   ){
			
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(6);
			
			PushPuzzleOkOpenSound();
			
		}else{
			PushPuzzleButtonSound();
		}
		
		
	}















	//色用ボタンが押された時
	public void PushIroButton(int Num){
		
		//判定中は処理しない
		if(!LinkGuiManager.isMove){ return; }
		
		// Returns once NazoFlag[1] is 1, with no sound.
		if(LinkChangeRoom.NazoFlag[1]==1){ return; }
		
		// Each Num drives one column of four children under RoomObj[6] (B, C, D, E, with suffix
		// "(1)" or "(2)" for columns 1 and 2) through a five-state cycle: none, B, C, D, E, then
		// none.
		if(Num==0){

			if(LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);
				// Every change is copied to the same-named child under RoomObj[3] so the two views
				// stay in step.
				LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(false);
			}
		}
		
		if(Num==1){
			
			if(LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(false);
			}
		}
		

		if(Num==2){
			
			if(LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf==false
			   && LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf==false){
				LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(true);
			}else if(LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf){
				LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(false);
			}
		}
		
		
		
		// Goal, read only from RoomObj[6]: column 0 at E, column 1 at C and column 2 fully off.
		if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf
		   && LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf==false
		   && LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf==false
		   && LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf==false
		   && LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf==false
		   ){
			
			LinkChangeRoom.RoomChangeNum = 1;
			// Success changes the room; isMove and the UI raycasts are not touched.
			LinkChangeRoom.SetChangeRoom(1);
			
			PushPuzzleOkOpenSound();
			
		}else{
			PushPuzzleButtonSound();
		}
		
		
	}




















	/// <summary>
	/// After a 0.5 second wait shows child "B" under RoomObj[47] and child "-31" under
	/// RoomUIObj[47].
	/// </summary>
	IEnumerator CoPushKabeButtonButton(){
		
		yield return new WaitForSeconds(0.5f);
		
		LinkGuiManager.RoomObj[47].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[47].transform.Find("-31").gameObject.SetActive(true);

	}







	/// <summary>
	/// Thin wrappers over SoundScript.PlaySound with a fixed sound number; the OK handlers use
	/// PushPuzzleOkSound for a miss and PushPuzzleOkOpenSound for a solve.
	/// </summary>
	public void PushPuzzleButtonSound(){ LinkSoundScript.PlaySound(24,1); }
	public void PushPuzzleOpenSound(){ LinkSoundScript.PlaySound(13,1); }
	public void PushPuzzleCloseSound(){ LinkSoundScript.PlaySound(19,1); }
	public void PushPuzzleOkSound(){ LinkSoundScript.PlaySound(10,1); }
	public void PushPuzzleOkOpenSound(){ LinkSoundScript.PlaySound(11,1); }

	public void GachaCoinSound(){  LinkSoundScript.PlaySound(16,1); }
	/// <summary>
	/// The only wrapper that passes 0.5 as the second argument; the others pass 1.
	/// </summary>
	public void GachaKaitenSound(){  LinkSoundScript.PlaySound(14,0.5f); }
	public void GachaSound(){  LinkSoundScript.PlaySound(15,1); }
	public void BreakeButaSound(){  LinkSoundScript.PlaySound(17,1); }
	public void ChimeSound(){  LinkSoundScript.PlaySound(25,1); }


}
