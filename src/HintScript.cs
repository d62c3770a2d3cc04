/*
 * Shows a paged hint panel for the first unsolved puzzle. A hint tap counts and saves the hint,
 * gated by the GUI manager's isTapStart flag. It then opens the panel directly or, on Android and
 * iPhone, hands off to the ad component. OpenHint takes a level from the ChangeRoom puzzle flags,
 * loads that level's sprites into the page objects and shows page 0 with its text from the table
 * SetHintText builds. Next and back keep image, label and text on the same page index, and closing
 * restores isTapStart one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintScript : MonoBehaviour {
	/// <summary>
	/// HintN holds one sprite per page for hint level N; its length is that level's page count.
	/// </summary>
	public Sprite[] Hint0;
	public Sprite[] Hint1;
	public Sprite[] Hint2;
	public Sprite[] Hint3;
	public Sprite[] Hint4;
	public Sprite[] Hint5;
	public Sprite[] Hint6;
	public Sprite[] Hint7;
	public Sprite[] Hint8;
	public Sprite[] Hint9;
	public Sprite[] Hint10;
	public Sprite[] Hint11;
	public Sprite[] Hint12;
 	public Sprite[] Hint13;
	public Sprite[] Hint14;
	/// <summary>
	/// Page objects by page index. Sprite i goes to element i, so this needs as many entries as the
	/// longest HintN array.
	/// </summary>
	public GameObject[] HintPanelObj;
	public GameObject HintPanel;
	public UnityAds LinkUnityAds;
	public ChangeRoom LinkChangeRoom;
	public GuiManager LinkGuiManager;
	public TextController LinkTextController;
	/// <summary>
	/// Current hint level from SetHintLevel, -1 when none is left; it is also the row index into
	/// HintPanelText.
	/// </summary>
	public int HintLevel;
	public Text PageText;
	public GameObject NextButton;
	public GameObject PreButton;
	/// <summary>
	/// Zero-based page index, kept within 0 to PageLeng-1 by the next and back handlers.
	/// </summary>
	public int PageNum;
	public int PageLeng=1;//初期化
	public int HintCount;
	public Text HintText;
	public GameObject HintPanelTextObj;

	/// <summary>
	/// Page texts as [language][level][page], with LanguageMode choosing language 0 or 1; null
	/// until SetHintText runs.
	/// </summary>
	private string[][][] HintPanelText;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Fills the text table with 20 page lists per language. Text is read by the image's page
	/// index, so each list needs at least as many entries as its level's sprite array. Empty
	/// strings show a blank text.
	/// </summary>
	public void SetHintText(){
		HintPanelText=new string[2][][];
	HintPanelText[0]=new string[20][];
	HintPanelText[1]=new string[20][];
	//LEVEL-0
	HintPanelText[0][0]=new string[]{
		  "前の黒板右横に\nヒントの紙があるよ。",
		  "ガチャガチャに\nレバーをセットしよう！",
		  "",
	};
	HintPanelText[0][1]=new string[]{
		  "ランドセルの鍵は、\n前の黒板右の\n絵がヒント。",
		"ネコは英語で\nCATだよ。",
		  "C\nA\nT\nとダイアルを\n合わせよう。",
		"ランドセルの中から\n四角いうさぎを\nゲット！",
	};
	HintPanelText[0][2]=new string[]{
		  "ランドセルの\nポケットの鍵は、\n色鉛筆の向きが\nヒント。",
		"↓→↑←\nとダイアルを\n合わせよう。",
		"コインを\nゲット！",
	};
	HintPanelText[0][3]=new string[]{
		  "自分の席の\nいすをゲット。",
		"ちなみに\nランドセルが\n置いてあるのが\n自分の席です。",
		"前の黒板の下に\nいすを置いて、\n黒板の上の\nコインをゲット。",
	};
	HintPanelText[0][4]=new string[]{
		  "時計の下にある\nロッカーの\n青い鎖の鍵の\nヒントは、",
		  "教室の後ろの\nごみ箱の中にあるよ。",
		  "5\n3\n0\nとダイアルを\n合わせよう。",
		  "四角いコアラを\nゲット！",
	};
	HintPanelText[0][5]=new string[]{
		  "カーテンの鍵の\nヒントは",
		  "前の黒板の\n左の絵をみてね。",
		"♦\n♦\n♦\n▲\nとダイアルを\n合わせよう。",

	};
	HintPanelText[0][6]=new string[]{
		  "教室の後ろ右の\nロッカーの\n鍵のヒントは",
		  "開いた\nカーテンの模様だよ。",
		  "",

	};
	HintPanelText[0][7]=new string[]{
		  "天井にいる\n四角い黒猫を\nゲットするには、",
		  "ロッカーにある\nほうきでつつこう！",
	};
	HintPanelText[0][8]=new string[]{
		  "時計の下にある\n金庫を開けるには、",
		  "時間を入力しよう。",
		"1512\nと入力してね。",
		"乾電池をゲット！",
	};
	HintPanelText[0][9]=new string[]{
		  "筆箱の開け方の\nヒントは、",
		  "そろばんの\n上の段の\n黄色い玉を見よう。",
		"上下上下上下\nと入力しよう。",
	};
	HintPanelText[0][10]=new string[]{
		  "後ろにある\n色のボタンのついた\nロッカーの開け方は、",
		  "筆箱の鉛筆の\n並び順がヒント。",
		  "青緑赤ピンク黄色\nの順で押そう。",
	};
	HintPanelText[0][11]=new string[]{
		  "後ろ左にある、\n変な装置のついた\nロッカーの開け方は、",
		  "牛乳パックを\n置いてみてね。",
		  "置き方は、後ろの\n黒板の左上に\n書いてあるよ。",
		  "",
	};
	HintPanelText[0][12]=new string[]{
		  "前左にある\n机の引き出しの\n開け方は。",
		  "後ろの黒板に\n計算結果の数字が\n書いてある。",
		  "8×4＝32",
	};
	//LEVEL-1
	HintPanelText[0][13]=new string[]{
		  "洞窟の角を曲がると\nモンスターが道を\nふさいでいるぞ。",
		  "アックスを\n使えば\n倒せるかもしれない！",

	};
	HintPanelText[0][14]=new string[]{
		    "洞窟の\n出口付近の\n左側に\n宝箱があるぞ。",
		    "星と雷の\nスイッチがある。",
		"たしかヒントは\n洞窟入り口の\n右にある石碑に\n書いてあった。",
		"星雷雷星星雷",
		"黄色い玉を\nゲット！",
	};
	HintPanelText[0][15]=new string[]{
		    "塔の石碑の右に\n宝箱がちらっと\n見えるぞ。",
		"たしかヒントは\n四つの穴の石碑の\n後ろに書いてあった。",
		"",
		"青い玉を\nゲット！",
	};
	HintPanelText[0][16]=new string[]{
		    "ホワイトドラゴンの\n右横に宝箱があるぞ。",
		"たしかヒントは\n洞窟の床に\n書いてあった",
		"",
		"眠り薬を\nゲット！",
	};
	HintPanelText[0][17]=new string[]{
		    "ホワイトドラゴン\nの後ろに\n赤い玉があるぞ。",
		"眠り薬を\nホワイトドラゴンに\nぶつけよう。",
		"赤い玉\nゲット！",
	};
	HintPanelText[0][18]=new string[]{
		    "四つの穴の石碑\nに玉をおこう。",
		"色の順番は\n塔の石碑を\nみてみよう。",
		"",
		"鍵をゲット！",
	};
	//LEVEL-FINAL
	HintPanelText[0][19]=new string[]{
		    "LEVELー8\n”最後のダンジョン”",
		"8っつの鍵を集めろ！！",
		"さあ、スタート！！！",

	};
		//english
		//LEVEL-0
		HintPanelText[1][0]=new string[]{
			"Check the front\nright bulletin\nboard.",
			  "Find the hundle\nand attach\nto gacha.",
				"",
		};
		HintPanelText[1][1]=new string[]{
			  "Check the drawing\non the black boad.",
			  "Dial the key \non the school bag.",
				"C\nA\nT\n",
			  "Get the \ncube rabbit!",
		};
		HintPanelText[1][2]=new string[]{
			  "Check the colored pencils on the desk.",
				"Dial ↓→↑←\nfor the bag's\npocket.",
			  "Get the coin!",
		};
		HintPanelText[1][3]=new string[]{
			  "Get the chair\nfrom your seat.",
				"You can get from\nunder the school bag.",
			  "Put the chair\nunder the black boad.",
			  "Get the coin on\nthe black boad!",
		};
		HintPanelText[1][4]=new string[]{
			  "Check\nthe trash bin.",
				"Check the\nblue chain key.",
			  "Dial\n5\n3\n0\n",
			  "Get\nthe cube koala!",
		};
		HintPanelText[1][5]=new string[]{
			  "Check the hint\non the left of\nblack boad.",
			  "It's for the key\non the curtain ",
			"Daial\n♦\n♦\n♦\n▲\n",

		};
		HintPanelText[1][6]=new string[]{
			  "Check the tall locker\non the right back.",
				"Check the pattern\non the curtain.",
				"",

		};
		HintPanelText[1][7]=new string[]{
			  "Check the ceiling\nand find the cube cat. ",
			  "Using the broom\nfor the cube cat.",
		};
		HintPanelText[1][8]=new string[]{
			  "Check\nthe safety box \nunder the clock.",
			  "Check the time.",
			"Dial 1512.",
			"Get\nthe dry battery!",
		};
		HintPanelText[1][9]=new string[]{
			  "Check the abacus\non the desk.",
			  "Check the position\nof yellow pieces.",
			"Up,Down,Up,Down,\nUp,Down,OK\nfor the pen case.",
		};
		HintPanelText[1][10]=new string[]{
			  "Color bottons\nfor the locker.",
			  "Check\nthe pen case and\npencil's color.",
			  "Blue,Green,Red,\nPink,Yellow.",
		};
		HintPanelText[1][11]=new string[]{
			  "How to slove\nthe strange system key\nfor the back locker.",
			  "Place\n the milk packs.",
			  "Check the hint\non the back\nblack boad.",
			  "",
		};
		HintPanelText[1][12]=new string[]{
			  "Check the\nfront left drawer.",
			  "Check the hint\non back black boad. ",
			  "Daia\n8×4＝32",
		};
		//LEVEL-1
		HintPanelText[1][13]=new string[]{
			  "The monster\nblocks the way.",
			  "Use the axe.",

		};
		HintPanelText[1][14]=new string[]{
			    "There's a\ntreasure box\non the left\nnear the exit.",
			    "You find star\nand lightning\nbuttons.",
			"Check\nthe left monument\nat the cave\nentrance.",
			"Star=S, Lightning=L,\nS,L,L,S,S,L",
			"Get the yellow ball!",
			"",
			"",
		};
		HintPanelText[1][15]=new string[]{
			    "Find the\ntreasure box\nat the right beside\nthe tall monument. ",
			"Check the monument\nwith 4 holes.",
			"",
			"Get the blue ball!",
		};
		HintPanelText[1][16]=new string[]{
			    "There's a\ntreasure box besides\nthe white dragon.",
			"Check the ground\nof the cave.",
			"",
			"Get\nthe sleeping powder.",
		};
		HintPanelText[1][17]=new string[]{
			    "There's a\nred ball behind\nthe white dragon",
			"Use\nthe sleeping powder\nto white dragon.",
			"Get the red ball!",
			"",
			"",
		};
		HintPanelText[1][18]=new string[]{
			    "Place balls\non the 4 holes.",
			"Check the hint\non the tall monument.",
			"",
			"Get the key!",
			"",
		};
		//LEVEL-FINAL
		HintPanelText[1][19]=new string[]{
			    "LEVELー8\n”Dungeon”",
			"START!!!",
			"",
			"",
			"",

		};
	}

	/// <summary>
	/// Clears isTapStart at once, so further taps do nothing until CoCloaseHint sets it again. The
	/// count is saved before any panel opens, so it rises even when OpenHint then finds no hint to
	/// show.
	/// </summary>
	public void PushHintButton(){
		if(!LinkGuiManager.isTapStart)return;
		LinkGuiManager.isTapStart=false;
		HintCount++;
		HintText.text="Hint : " + HintCount.ToString();
		PlayerPrefs.SetInt("HintCount", HintCount);
		PlayerPrefs.SetInt("HintCountBak", HintCount);
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			LinkUnityAds.SetAdfuri();
		}else{
			OpenHint();
		}
	}
	public void PushBackMenu(){
		LinkGuiManager.PushBackMenuGui();
		LinkGuiManager.SetReturnTitle();
	}
	/// <summary>
	/// All page objects are hidden and only page 0 is shown again, so pages left active by earlier
	/// browsing do not stay on screen.
	/// </summary>
	public void OpenHint(){
		SetHintLevel();
		HintPanel.SetActive(true);
		for(int i=0;i<HintPanelObj.Length;i++){
		HintPanelObj[i].SetActive(false);
		}
		HintPanelObj[0].SetActive(true);
		// A level of -1 means every tracked puzzle is solved, so the panel is closed again, as the
		// close button does, and nothing is shown.
		if(HintLevel==-1){
			HintPanelObj[0].SetActive(false);
			HintPanel.SetActive(false);
			CloaseHint();
		}else if(HintLevel==0){
			SetHintPanel(Hint0);
		}else if(HintLevel==1){
			SetHintPanel(Hint1);
		}else if(HintLevel==2){
			SetHintPanel(Hint2);
		}else if(HintLevel==3){
			SetHintPanel(Hint3);
		}else if(HintLevel==4){
			SetHintPanel(Hint4);
		}else if(HintLevel==5){
			SetHintPanel(Hint5);
		}else if(HintLevel==6){
			SetHintPanel(Hint6);
		}else if(HintLevel==7){
			SetHintPanel(Hint7);
		}else if(HintLevel==8){
			SetHintPanel(Hint8);
		}else if(HintLevel==9){
			SetHintPanel(Hint9);
		}else if(HintLevel==10){
			SetHintPanel(Hint10);
		}else if(HintLevel==11){
			SetHintPanel(Hint11);
		}else if(HintLevel==12){
			SetHintPanel(Hint12);
		}else if(HintLevel==13){
			SetHintPanel(Hint13);
		}else if(HintLevel==14){
			SetHintPanel(Hint14);
		}
	}

	/// <summary>
	/// Assigns sprites by index and resets to page 0. For example, a three-sprite array gives the
	/// label "1/3", Next shown, Back hidden and PageLeng 3. The text row comes from HintLevel, so
	/// it must be set first, as OpenHint does.
	/// </summary>
	public void SetHintPanel(Sprite[] p){
		for(int i=0;i<p.Length;i++){
		HintPanelObj[i].GetComponent<Image>().sprite=p[i];
		}
		PageText.text= 1 + "/" + p.Length.ToString();
		NextButton.SetActive(false);
		if(p.Length>1){
			NextButton.SetActive(true);
		}
		PreButton.SetActive(false);
		PageNum=0;
		PageLeng=p.Length;
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][0];
	}

	/// <summary>
	/// Steps forward, clamping at the last page: with PageLeng 3 and PageNum 2 the increment gives
	/// 3, which is set back to 2. Earlier page objects stay active; PushPreButton hides them again
	/// one by one.
	/// </summary>
	public void PushNextButton(){
		PageNum++;
		if(PageNum==PageLeng){
			PageNum=PageLeng-1;
		}
		// The label is one-based, so index 1 of three pages reads "2/3".
		int n=PageNum+1;
		PageText.text=n + "/" + PageLeng;
		HintPanelObj[PageNum].SetActive(true);
		if(PageNum>0){
			PreButton.SetActive(true);
		}
		if(PageNum==PageLeng-1){
			NextButton.SetActive(false);
		}
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];
	}
	/// <summary>
	/// Steps back, clamping at 0, and hides the object above the new index, which is the page just
	/// left: going from 2 to 1 hides element 2.
	/// </summary>
	public void PushPreButton(){
		PageNum--;
		if(PageNum<0){
			PageNum=0;
		}
		int n=PageNum+1;
		PageText.text=n + "/" + PageLeng;
		HintPanelObj[PageNum+1].SetActive(false);

		if(PageNum==0){
			PreButton.SetActive(false);
		}
		if(PageNum<PageLeng-1){
			NextButton.SetActive(true);
		}

		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];
	}

	/// <summary>
	/// The panel is hidden now, but the tap flag only comes back through CoCloaseHint.
	/// </summary>
	public void CloaseHint(){
		LinkGuiManager.SetNativeRoom(0);
		HintPanel.SetActive(false);
		StartCoroutine(CoCloaseHint());
	}
	/// <summary>
	/// Sets isTapStart again only after one frame, so input read later in the same frame still
	/// finds it false.
	/// </summary>
	IEnumerator CoCloaseHint(){
		yield return 0;
		LinkGuiManager.isTapStart=true;
	}

	/// <summary>
	/// Picks the lowest level whose puzzle flag is 0. Checks run from level 12 down to 0 and each
	/// match overwrites the last. For example, with flags 8 and 20 nonzero and flags 6 and 3 zero,
	/// level 3 is set, then replaced by 2. Flag per level: 8→0, 20→1, 6→2, 3→3, 21→4, 12→5, 10→6,
	/// 19→7, 22→8, 9→9, 15→10, 17→11, 11→12. With all thirteen nonzero it stays -1.
	/// </summary>
	public void SetHintLevel(){
		HintLevel=-1;
		if(LinkChangeRoom.NazoFlag[11]==0){
			HintLevel=12;
		}
		if(LinkChangeRoom.NazoFlag[17]==0){
			HintLevel=11;
		}
		if(LinkChangeRoom.NazoFlag[15]==0){
			HintLevel=10;
		}
		if(LinkChangeRoom.NazoFlag[9]==0){
			HintLevel=9;
		}
		if(LinkChangeRoom.NazoFlag[22]==0){
			HintLevel=8;
		}
		if(LinkChangeRoom.NazoFlag[19]==0){
			HintLevel=7;
		}
		if(LinkChangeRoom.NazoFlag[10]==0){
			HintLevel=6;
		}
		if(LinkChangeRoom.NazoFlag[12]==0){
			HintLevel=5;
		}
		if(LinkChangeRoom.NazoFlag[21]==0){
			HintLevel=4;
		}
		if(LinkChangeRoom.NazoFlag[3]==0){
			HintLevel=3;
		}
		if(LinkChangeRoom.NazoFlag[6]==0){
			HintLevel=2;
		}
		if(LinkChangeRoom.NazoFlag[20]==0){
			HintLevel=1;
		}
		if(LinkChangeRoom.NazoFlag[8]==0){
			HintLevel=0;
		}
	}
	/// <summary>
	/// Sets portrait after a one-second WaitForSeconds, which runs on scaled game time.
	/// </summary>
	public void ScreenOrientationPortrait(){
		StartCoroutine(CoScreenOrientationPortrait());
	}
	IEnumerator CoScreenOrientationPortrait(){
		yield return new WaitForSeconds(1f);
		Screen.orientation = ScreenOrientation.Portrait;
	}

}
