/*
 * Restores puzzle progress from PlayerPrefs at start-up and keeps scene objects in step with it.
 * Progress is an integer flag array, and scene objects are named children under
 * LinkGuiManager.RoomObj and RoomUIObj. Start loads the flags and counters one of three ways,
 * chosen by the "ResetData" key, then calls RoomChange to replay every flag onto the scene. Each
 * flag write in this class updates the array and both the "NazoFlag" key and its "Bak" copy. The
 * other methods check which children are active and, on a match, write flags and switch objects.
 * Each coroutine sets LinkGuiManager.isMove back to true as its last step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChangeRoom : MonoBehaviour
{
	/// <summary>
	/// None of these references is assigned in this class. Start dereferences LinkGuiManager and
	/// LinkHintScript straight away, so both must be set before Start runs, or start-up stops with
	/// a NullReferenceException.
	/// </summary>
	public GuiManager LinkGuiManager;
	public TextController LinkTextController;
	public ItemBox LinkItemBox;
	public SoundScript LinkSoundScript;
	public HintScript LinkHintScript;
	/// <summary>
	/// Puzzle state, indexed by flag number. Start replaces it with a fresh 100-entry array, so any
	/// serialized contents are discarded. Values written in this class are 0, 1 and 2, but
	/// RoomChange reacts only to 1.
	/// </summary>
	public int[] NazoFlag;
	/// <summary>
	/// The value SetChangeRoom stores. Its default of 1 is the value every RoomChange block tests
	/// for.
	/// </summary>
	public int RoomChangeNum = 1;
	/// <summary>
	/// Base flag index for CheckPenPen, which uses ChangeZ0 through ChangeZ0+8. With 25, flags 25,
	/// 27, 29 and 31 are cleared and flag 33 is set, and UI children "-26", "-28", "-30" and "-32"
	/// are hidden. Start forces this back to 25.
	/// </summary>
	public int ChangeZ0 = 25;
	public int Z0Item0 = 9;
	public int Z0Item1 = 5;
	public int Z0Item2 = 6;
	public int Z0Item3 = 7;
	/// <summary>
	/// RoomObj/RoomUIObj index whose children CheckPenPen inspects and hides. Start forces it to
	/// 13.
	/// </summary>
	public int Z0Current = 13;
	public int Z0Back;
	/// <summary>
	/// Base flag index for CheckCookie, laid out the same way as ChangeZ0. With 47, flags 47, 49,
	/// 51 and 53 are cleared, flag 55 is set, and "-48", "-50", "-52" and "-54" are hidden. Start
	/// does not reset this one, so a serialized value takes effect.
	/// </summary>
	public int ChangeX0 = 47;
	public int X0Item0 = 9;
	public int X0Item1 = 10;
	public int X0Item2 = 11;
	public int X0Item3 = 12;
	/// <summary>
	/// Room index whose children CheckCookie tests and whose UI children it hides.
	/// </summary>
	public int X0Current = 22;
	/// <summary>
	/// Room index whose "F" child CheckCookie shows when its puzzle is solved.
	/// </summary>
	public int X0Back = 3;
	/// <summary>
	/// SetEffect pulls effect positions toward this object's position.
	/// </summary>
	public GameObject CanvasCameraObj;
	/// <summary>
	/// RoomChange hides element 0 when flag 4 is 1, and shows element 1 when flag 8 is 1.
	/// </summary>
	public GameObject[] PuzzleFalsObj;

	void Start()
	{
		// These Z0 fields are reassigned on every start, so serialized values for them never
		// survive. The X0 fields are not reassigned.
		ChangeZ0 = 25;
		Z0Item0 = 9;
		Z0Item1 = 5;
		Z0Item2 = 6;
		Z0Item3 = 7;
		Z0Current = 13;
		Z0Back = 0;

		// This array size fixes the key range the loops below touch: NazoFlag0..NazoFlag99 and
		// NazoFlagBak0..NazoFlagBak99.
		NazoFlag = new int[100];

		// A missing key reads as 0, which selects the resume branch. This method never writes
		// ResetData, so the chosen mode repeats on every start until other code changes the key.
		int ResetData = PlayerPrefs.GetInt("ResetData", 0);
		// Mode 1 writes zero to the live and backup key of every flag and counter. NazoFlag keeps
		// its fresh zeros. The counter fields on LinkGuiManager and LinkHintScript are not
		// assigned in this branch, so they keep the values they already hold when the text is
		// built below.
		if (ResetData == 1) {
			//リセット
			for (int i = 0; i < NazoFlag.Length; i++) {
				// Both forms are zeroed. If only the live key were cleared, the resume branch
				// would fall back to a nonzero "Bak" value.
				PlayerPrefs.SetInt("NazoFlag" + i, 0);
				PlayerPrefs.SetInt("NazoFlagBak" + i, 0);
			}
			PlayerPrefs.SetInt ("HintCount", 0);
			PlayerPrefs.SetInt ("HintCountBak", 0);
			PlayerPrefs.SetInt ("TapCount", 0);
			PlayerPrefs.SetInt ("TapCountBak", 0);
			PlayerPrefs.SetFloat ("TimeCount", 0);
			PlayerPrefs.SetFloat ("TimeCountBak", 0);
		} else if (ResetData == -1) {
			//最初のデバッグ
			for (int i = 0; i < NazoFlag.Length; i++) {
				// Mode -1 seeds each flag from its "Debug" key and writes that value to both the
				// live and backup key. A later start in resume mode then continues from the seeded
				// state.
				NazoFlag[i] = PlayerPrefs.GetInt("DebugNazoFlag" + i, 0);
				PlayerPrefs.SetInt("NazoFlag" + i, NazoFlag[i]);
				PlayerPrefs.SetInt("NazoFlagBak" + i, NazoFlag[i]);
			}
			// Counters use a primary-then-backup rule: a stored 0 counts as absent and the "Bak"
			// variant is read instead. For example, DebugTapCount=0 and DebugTapCountBak=12 give a
			// TapCount of 12.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCount", 0);
			if (LinkGuiManager.TapCount == 0) {
				LinkGuiManager.TapCount = PlayerPrefs.GetInt ("DebugTapCountBak", 0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCount", 0);
			if (LinkHintScript.HintCount == 0) {
				LinkHintScript.HintCount = PlayerPrefs.GetInt ("DebugHintCountBak", 0);
			}
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCount", 0);
			if (LinkGuiManager.TimeCount == 0) {
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("DebugTimeCountBak", 0);
			}
			// The chosen counters are written to both the live and backup keys, matching what the
			// flag loop above did.
			PlayerPrefs.SetInt ("HintCount", LinkHintScript.HintCount);
			PlayerPrefs.SetInt ("HintCountBak", LinkHintScript.HintCount);
			PlayerPrefs.SetInt ("TapCount", LinkGuiManager.TapCount);
			PlayerPrefs.SetInt ("TapCountBak", LinkGuiManager.TapCount);
			PlayerPrefs.SetFloat ("TimeCount", LinkGuiManager.TimeCount);
			PlayerPrefs.SetFloat ("TimeCountBak", LinkGuiManager.TimeCount);
		} else {
			//中断のロード
			for (int i = 0; i < NazoFlag.Length; i++) {
				// In resume mode, a flag whose live key reads 0 takes its backup value. A live 0
				// therefore loses to a nonzero backup: NazoFlag5=0 with NazoFlagBak5=1 loads flag
				// 5 as 1.
				NazoFlag[i] = PlayerPrefs.GetInt("NazoFlag" + i, 0);
				if (NazoFlag[i] == 0) {
					NazoFlag[i] = PlayerPrefs.GetInt("NazoFlagBak" + i, 0);
				}
			}

			// Counters follow the same fallback. TimeCount is compared against the float 0, so
			// only an exact zero triggers the backup read.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt ("TapCount", 0);
			if (LinkGuiManager.TapCount == 0) {
				LinkGuiManager.TapCount = PlayerPrefs.GetInt ("TapCountBak", 0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt ("HintCount", 0);
			if (LinkHintScript.HintCount == 0) {
				LinkHintScript.HintCount = PlayerPrefs.GetInt ("HintCountBak", 0);
			}
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("TimeCount", 0);
			if (LinkGuiManager.TimeCount == 0) {
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("TimeCountBak", 0);
			}
		}

		// The labels are rebuilt after every branch, so they show whatever counter values are now
		// held.
		LinkHintScript.HintText.text = "Hint : " + LinkHintScript.HintCount.ToString ();
		LinkGuiManager.TapText.text = "Tap : " + LinkGuiManager.TapCount.ToString ();
		LinkGuiManager.SetTimeText (LinkGuiManager.TimeCount);

		// RoomChange reads the freshly loaded flags, so it must come after the loading above. The
		// two LinkGuiManager calls come after the scene objects have been switched to match those
		// flags.
		RoomChange();

		LinkGuiManager.SetStartRoom();
		LinkGuiManager.StartOpenPuzzle();
	}

	void Update()
	{
	}

	//他の部屋へ行く時フラグを設定
	public void SetChangeRoom(int fFlagNum)
	{
		// fFlagNum must be 0..99, or the array access throws. For example, SetChangeRoom(7) stores
		// 1 in NazoFlag[7], writes NazoFlag7 and NazoFlagBak7, and the RoomChange call then shows
		// RoomObj[9] "B" and hides RoomUIObj[9] "-7".
		NazoFlag[fFlagNum] = RoomChangeNum;
		PlayerPrefs.SetInt("NazoFlag" + fFlagNum, NazoFlag[fFlagNum]);
		PlayerPrefs.SetInt("NazoFlagBak" + fFlagNum, NazoFlag[fFlagNum]);

		RoomChange();
	}

	//ルーム取得
	void RoomChange()
	{
		// Every block tests for exactly 1, so a flag holding 2 (as the coroutines below set for
		// flags 24, 74 and 88) triggers nothing. Blocks only act when their flag is 1; nothing is
		// reverted when a flag reads 0. Every named child must exist: Transform.Find returns null
		// otherwise, and the following .gameObject throws, leaving later flags unapplied. Blocks
		// run in index order, so a later flag can undo an earlier one.
		if (NazoFlag[1] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("-1").gameObject.SetActive(false);
		}

		// Flag 2 hides "-2" and shows "17" on the RoomUIObj[0] panel. Flag 1's block above also
		// hides "-1" on that same panel.
		if (NazoFlag[2] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("-2").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[0].transform.Find("17").gameObject.SetActive(true);
		}

		if (NazoFlag[3] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[17].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[17].transform.Find("-3").gameObject.SetActive(false);
		}

		if (NazoFlag[4] == 1)
		{
			LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
			// Flag 4 chooses between room 0's "E" and "F" based on flag 1. For example, flags 1
			// and 4 both at 1 give F shown and E hidden; flag 4 alone gives E shown and F hidden.
			if (NazoFlag[1] == 1)
			{
				LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(false);
				LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
			}
			else
			{
				LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(true);
				LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
			}
			LinkGuiManager.RoomUIObj[3].transform.Find("18").gameObject.SetActive(true);
			// RoomUIObj[18] "-20" is shown here and hidden by flag 20's block further down.
			// Because that block runs later, flags 4 and 20 both at 1 leave it hidden.
			LinkGuiManager.RoomUIObj[18].transform.Find("-20").gameObject.SetActive(true);
			PuzzleFalsObj[0].SetActive(false);
		}
		// Flag 5 shows RoomUIObj[3] "-6" and flag 6 hides it in the next block. With both flags at
		// 1 it ends hidden.
		if (NazoFlag[5] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("-6").gameObject.SetActive(true);
		}

		if (NazoFlag[6] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[3].transform.Find("-6").gameObject.SetActive(false);
		}

		if (NazoFlag[7] == 1)
		{
			LinkGuiManager.RoomObj[9].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[9].transform.Find("-7").gameObject.SetActive(false);
		}

		if (NazoFlag[8] == 1)
		{
			LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(true);
			PuzzleFalsObj[1].SetActive(true);
		}

		if (NazoFlag[9] == 1)
		{
			LinkGuiManager.RoomObj[9].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[12].transform.Find("B").gameObject.SetActive(true);
		}

		// Flag 10 shows RoomUIObj[10] "-18" and flag 18 hides it later. The same show-then-hide
		// pairing exists for "-31" (flags 11 and 31), "-21" (13 and 21), "-22" (14 and 22), "-16"
		// (15 and 16) and "-32" (17 and 32).
		if (NazoFlag[10] == 1)
		{
			LinkGuiManager.RoomObj[9].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[10].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[10].transform.Find("-18").gameObject.SetActive(true);
		}

		if (NazoFlag[11] == 1)
		{
			LinkGuiManager.RoomObj[8].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[8].transform.Find("-31").gameObject.SetActive(true);
		}
		if (NazoFlag[12] == 1)
		{
			LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);
		}
		if (NazoFlag[13] == 1)
		{
			LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[4].transform.Find("-21").gameObject.SetActive(true);
		}
		if (NazoFlag[14] == 1)
		{
			LinkGuiManager.RoomObj[5].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[5].transform.Find("-22").gameObject.SetActive(true);
		}
		if (NazoFlag[15] == 1)
		{
			LinkGuiManager.RoomObj[13].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[13].transform.Find("-16").gameObject.SetActive(true);
		}
		if (NazoFlag[16] == 1)
		{
			LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[13].transform.Find("-16").gameObject.SetActive(false);
		}
		if (NazoFlag[17] == 1)
		{
			LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(true);
		}
		if (NazoFlag[18] == 1)
		{
			LinkGuiManager.RoomObj[10].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[10].transform.Find("-18").gameObject.SetActive(false);
		}
		if (NazoFlag[19] == 1)
		{
			LinkGuiManager.RoomObj[9].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[9].transform.Find("-19").gameObject.SetActive(false);
		}
		if (NazoFlag[20] == 1)
		{
			LinkGuiManager.RoomObj[18].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[18].transform.Find("-20").gameObject.SetActive(false);
		}
		if (NazoFlag[21] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[4].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[4].transform.Find("-21").gameObject.SetActive(false);
		}
		if (NazoFlag[22] == 1)
		{
			LinkGuiManager.RoomObj[5].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[5].transform.Find("-22").gameObject.SetActive(false);
		}
		// Flags 23 through 28 each reveal one child in room 14 and one matching child in room 9,
		// and each hides its own UI marker.
		if (NazoFlag[23] == 1)
		{
			LinkGuiManager.RoomObj[9].transform.Find("Q").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[14].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-23").gameObject.SetActive(false);
		}
		if (NazoFlag[24] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("L").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-24").gameObject.SetActive(false);
		}
		if (NazoFlag[25] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("M").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-25").gameObject.SetActive(false);
		}
		if (NazoFlag[26] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("N").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-26").gameObject.SetActive(false);
		}
		if (NazoFlag[27] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-27").gameObject.SetActive(false);
		}
		if (NazoFlag[28] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("J").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("P").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-28").gameObject.SetActive(false);
		}
		// Flag 29 shows room 9's L through P whatever flags 24-28 hold, and hides room 14's F
		// through J that those flags showed. The "-30" marker it shows is hidden again by flag
		// 30's block right after, so with flags 29 and 30 both at 1 it ends hidden.
		if (NazoFlag[29] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("J").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[14].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[14].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[14].transform.Find("H").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[14].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[14].transform.Find("J").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[9].transform.Find("L").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("M").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("N").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("P").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-30").gameObject.SetActive(true);
		}
		if (NazoFlag[30] == 1)
		{
			LinkGuiManager.RoomObj[14].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("K").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[14].transform.Find("-30").gameObject.SetActive(false);
		}
		if (NazoFlag[31] == 1)
		{
			LinkGuiManager.RoomObj[8].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[8].transform.Find("-31").gameObject.SetActive(false);
		}
		if (NazoFlag[32] == 1)
		{
			LinkGuiManager.RoomObj[11].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[9].transform.Find("R").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(false);
		}
		if (NazoFlag[33] == 1)
		{
			LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[21].transform.Find("-33").gameObject.SetActive(false);
		}
		if (NazoFlag[34] == 1)
		{
			LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[21].transform.Find("-34").gameObject.SetActive(false);
		}
		if (NazoFlag[35] == 1)
		{
			LinkGuiManager.RoomObj[21].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[21].transform.Find("-35").gameObject.SetActive(false);
		}
		// Flag 36 hides the children that flags 33-35 showed in rooms 21 and 0, keeping only E and
		// L. With flags 33 to 36 all at 1, room 21 ends with only E (plus what other flags add)
		// and room 0 shows L but not I, J or K. Flag 37's block then hides the "-37" marker shown
		// here.
		if (NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[21].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[21].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[21].transform.Find("-37").gameObject.SetActive(true);
		}
		if (NazoFlag[37] == 1)
		{
			LinkGuiManager.RoomObj[21].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[21].transform.Find("-37").gameObject.SetActive(false);
		}
		if (NazoFlag[38] == 1)
		{
			LinkGuiManager.RoomObj[15].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[15].transform.Find("-38").gameObject.SetActive(false);
		}
		if (NazoFlag[39] == 1)
		{
			LinkGuiManager.RoomObj[2].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("-39").gameObject.SetActive(false);
		}
	}

	public void InuChange(int a)
	{
		// All three children are hidden first. a == 1 then re-shows room 3 "C" and room 4 "B" and
		// shows the "20" panel child. Any other value leaves them hidden. Room 4 "A" stays hidden
		// either way, and "20" is never hidden here.
		LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[4].transform.Find("A").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(false);
		if (a == 1) {
			LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[4].transform.Find("20").gameObject.SetActive(true);
		}
	}

	public void CheckKasa()
	{
		// All 27 children "0" through "26" of room 0 are hidden first, so at most one is visible
		// afterwards.
		LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(false);

		// The child shown is flag34*9 + flag35*3 + flag36, read as a three-digit base-3 number.
		// For example, flags 34, 35 and 36 at 1, 2 and 0 give 9+6+0 = 15, so "15" is shown. If any
		// of the three flags is outside 0..2, no branch matches and room 0 is left with none of
		// them visible.
		if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
		{
			LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
		{
			LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(true);
		}
		else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
		{
			LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(true);
		}
	}
	//カラーリング
	public void CheckColorItem()
	{
		// This is a one-shot check. Once flag 61 is set, every later call returns here without
		// looking at the scene.
		if (NazoFlag[61] == 1)
		{
			return;
		}

		// All four children of room 2 must be active by their own activeSelf flag. The state of
		// their parents is not considered.
		if (LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.activeSelf)
		{
			NazoFlag[61] = 1;
			PlayerPrefsSetInt(61, 1);

			LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
			// These objects are shown only on the call that first sets flag 61. After that, the
			// guard above skips this code.
			LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
		}
	}

	public void CheckHikidashi()
	{
		// This is re-evaluated on every call. Unlike CheckColorItem, it clears flag 52 and hides
		// "-53" again whenever any of C through G is inactive, so the flag follows the current
		// state. Flag index 52 is also written by CheckDoll.
		if (LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.activeSelf)
		{
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
			NazoFlag[52] = 1;
			PlayerPrefsSetInt(52, 1);
		}
		else
		{
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);
			NazoFlag[52] = 0;
			PlayerPrefsSetInt(52, 0);
		}

	}

	public void CheckCookie()
	{
		// The indices come from ChangeX0. Even offsets (+0, +2, +4, +6) are flags to clear and +8
		// is the flag to set; odd offsets only build "-n" child names. With 47: clear 47, 49, 51
		// and 53; set 55; hide "-48", "-50", "-52" and "-54".
		int fFlagType1 = ChangeX0;
		int fFlagType2 = ChangeX0 + 1;
		string fKirikae2 = "-" + fFlagType2.ToString();
		int fFlagType3 = ChangeX0 + 2;
		int fFlagType4 = ChangeX0 + 3;
		string fKirikae4 = "-" + fFlagType4.ToString();
		int fFlagType5 = ChangeX0 + 4;
		int fFlagType6 = ChangeX0 + 5;
		string fKirikae6 = "-" + fFlagType6.ToString();
		int fFlagType7 = ChangeX0 + 6;
		int fFlagType11 = ChangeX0 + 7;
		string fKirikae11 = "-" + fFlagType11.ToString();
		int fFlagType12 = ChangeX0 + 8;
		int fKirikaeBase = X0Current;
		int fKirikaeBaseB = X0Back;
		string fstr1 = "X";
		string fstr2 = "XX";
		string fstr3 = "XXX";
		string fstr4 = "XXXX";
		string fnum0 = "0";
		string fnum1 = "1";
		string fnum2 = "2";
		string fnum3 = "3";

		// The required children are "X0", "XX1", "XXX2" and "XXXX3" under RoomObj[X0Current],
		// built from the prefixes and digits above. There is no repeat guard, so a later call that
		// still matches rewrites the same values.
		if (LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr1 + fnum0).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr2 + fnum1).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr3 + fnum2).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr4 + fnum3).gameObject.activeSelf)
		{
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae4).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae6).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae11).gameObject.SetActive(false);
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[fKirikaeBaseB].transform.Find("F").gameObject.SetActive(true);
			// RoomUIObj index 22 is fixed here rather than taken from X0Current. The two only
			// coincide while X0Current keeps its default of 22.
			LinkGuiManager.RoomUIObj[22].transform.Find("-64").gameObject.SetActive(true);
			NazoFlag[fFlagType1] = 0;
			PlayerPrefsSetInt(fFlagType1, 0);
			NazoFlag[fFlagType3] = 0;
			PlayerPrefsSetInt(fFlagType3, 0);
			NazoFlag[fFlagType5] = 0;
			PlayerPrefsSetInt(fFlagType5, 0);
			NazoFlag[fFlagType7] = 0;
			PlayerPrefsSetInt(fFlagType7, 0);
			NazoFlag[fFlagType12] = 1;
			PlayerPrefsSetInt(fFlagType12, 1);
		}
	}

	public void CheckPenPen()
	{
		// This is the same layout as CheckCookie, driven by ChangeZ0 and Z0Current. With 25 and
		// 13, it needs "Z0", "ZZ1", "ZZZ2" and "ZZZZ3" active in RoomObj[13], and on a match it
		// clears flags 25, 27, 29 and 31 and sets 33.
		int fFlagType1 = ChangeZ0;
		int fFlagType2 = ChangeZ0 + 1;
		string fKirikae2 = "-" + fFlagType2.ToString();
		int fFlagType3 = ChangeZ0 + 2;
		int fFlagType4 = ChangeZ0 + 3;
		string fKirikae4 = "-" + fFlagType4.ToString();
		int fFlagType5 = ChangeZ0 + 4;
		int fFlagType6 = ChangeZ0 + 5;
		string fKirikae6 = "-" + fFlagType6.ToString();
		int fFlagType7 = ChangeZ0 + 6;
		int fFlagType11 = ChangeZ0 + 7;
		string fKirikae11 = "-" + fFlagType11.ToString();
		int fFlagType12 = ChangeZ0 + 8;
		int fKirikaeBase = Z0Current;
		int fKirikaeBaseB = Z0Back;
		string fstr1 = "Z";
		string fstr2 = "ZZ";
		string fstr3 = "ZZZ";
		string fstr4 = "ZZZZ";
		string fnum0 = "0";
		string fnum1 = "1";
		string fnum2 = "2";
		string fnum3 = "3";

		if (LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr1 + fnum0).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr2 + fnum1).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr3 + fnum2).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr4 + fnum3).gameObject.activeSelf)
		{
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae4).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae6).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae11).gameObject.SetActive(false);
			// These are the same slots RoomChange tests. Setting flag 33 here makes the next
			// RoomChange show room 21 "B" and room 0 "I". This method itself shows no scene
			// object, unlike CheckCookie and CheckDoll.
			NazoFlag[fFlagType1] = 0;
			PlayerPrefsSetInt(fFlagType1, 0);
			NazoFlag[fFlagType3] = 0;
			PlayerPrefsSetInt(fFlagType3, 0);
			NazoFlag[fFlagType5] = 0;
			PlayerPrefsSetInt(fFlagType5, 0);
			NazoFlag[fFlagType7] = 0;
			PlayerPrefsSetInt(fFlagType7, 0);
			NazoFlag[fFlagType12] = 1;
			PlayerPrefsSetInt(fFlagType12, 1);
		}
	}

	public void CheckFood()
	{
		// The indices are fixed rather than derived. The digits are paired in a different order
		// from CheckDoll, so the required children in room 16 are "Z3", "ZZ2", "ZZZ0" and "ZZZZ1".
		int fFlagType1 = 65;
		string fKirikae2 = "-66";
		int fFlagType3 = 67;
		string fKirikae4 = "-68";
		int fFlagType5 = 69;
		string fKirikae6 = "-70";
		int fFlagType7 = 71;
		string fKirikae11 = "-72";
		int fFlagType12 = 73;
		int fKirikaeBase = 16;
		int fKirikaeBaseB = 3;
		string fstr1 = "Z";
		string fstr2 = "ZZ";
		string fstr3 = "ZZZ";
		string fstr4 = "ZZZZ";
		string fnum0 = "3";
		string fnum1 = "2";
		string fnum2 = "0";
		string fnum3 = "1";

		if (LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr1 + fnum0).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr2 + fnum1).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr3 + fnum2).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr4 + fnum3).gameObject.activeSelf &&
			NazoFlag[44] == 1)
		{
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae4).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae6).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae11).gameObject.SetActive(false);
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[fKirikaeBaseB].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find("-74").gameObject.SetActive(true);
			// On a match, flags 65, 67, 69 and 71 are cleared and 73 is set. Room 16 "E", room 3
			// "D" and panel child "-74" are also shown.
			NazoFlag[fFlagType1] = 0;
			PlayerPrefsSetInt(fFlagType1, 0);
			NazoFlag[fFlagType3] = 0;
			PlayerPrefsSetInt(fFlagType3, 0);
			NazoFlag[fFlagType5] = 0;
			PlayerPrefsSetInt(fFlagType5, 0);
			NazoFlag[fFlagType7] = 0;
			PlayerPrefsSetInt(fFlagType7, 0);
			NazoFlag[fFlagType12] = 1;
			PlayerPrefsSetInt(fFlagType12, 1);
		}
	}

	public void CheckDoll()
	{
		// The indices are fixed: it needs "Z0", "ZZ1", "ZZZ2" and "ZZZZ3" in room 23. On a match
		// it clears flags 50, 52, 54 and 56, sets 58, and shows room 23 "B", room 2 "J" and "-59".
		// Slots 52 and 54 are also written by CheckHikidashi and CoCheckFood.
		int fFlagType1 = 50;
		string fKirikae2 = "-51";
		int fFlagType3 = 52;
		string fKirikae4 = "-53";
		int fFlagType5 = 54;
		string fKirikae6 = "-55";
		int fFlagType7 = 56;
		string fKirikae11 = "-57";
		int fFlagType12 = 58;
		int fKirikaeBase = 23;
		int fKirikaeBaseB = 2;
		string fstr1 = "Z";
		string fstr2 = "ZZ";
		string fstr3 = "ZZZ";
		string fstr4 = "ZZZZ";
		string fnum0 = "0";
		string fnum1 = "1";
		string fnum2 = "2";
		string fnum3 = "3";

		if (LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr1 + fnum0).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr2 + fnum1).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr3 + fnum2).gameObject.activeSelf &&
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find(fstr4 + fnum3).gameObject.activeSelf)
		{
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae4).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae6).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find(fKirikae11).gameObject.SetActive(false);
			LinkGuiManager.RoomObj[fKirikaeBase].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[fKirikaeBaseB].transform.Find("J").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[fKirikaeBase].transform.Find("-59").gameObject.SetActive(true);
			NazoFlag[fFlagType1] = 0;
			PlayerPrefsSetInt(fFlagType1, 0);
			NazoFlag[fFlagType3] = 0;
			PlayerPrefsSetInt(fFlagType3, 0);
			NazoFlag[fFlagType5] = 0;
			PlayerPrefsSetInt(fFlagType5, 0);
			NazoFlag[fFlagType7] = 0;
			PlayerPrefsSetInt(fFlagType7, 0);
			NazoFlag[fFlagType12] = 1;
			PlayerPrefsSetInt(fFlagType12, 1);
		}
	}

	IEnumerator CoCoinOtoshi()
	{
		// Input is held off for the whole drop and restored on the last line.
		LinkGuiManager.isMove = false;
		GameObject pos = LinkGuiManager.RoomObj [3].transform.Find ("Pos").gameObject;
		Vector3 pos2 = LinkGuiManager.RoomObj [3].transform.Find ("Pos2").gameObject.transform.position;
		Vector3 pos1 = pos.transform.position;
		float sec = 0;
		float sec2 = 0;
		while (true) {
			sec += Time.deltaTime;
			// The fraction grows with the square of elapsed time. Mathf.Lerp clamps it to 0..1, so
			// the object reaches Pos2's height at about 0.91 s (1.2*0.913² ≈ 1). For example, 0.5
			// s gives 0.3 of the way. The loop itself runs until a full second has passed.
			sec2 = Mathf.Pow (sec, 2) * 1.2f;
			Vector3 PosBuf = pos.transform.position;
			// Only y is interpolated; x and z keep the object's current values.
			PosBuf.y = Mathf.Lerp (pos1.y, pos2.y, sec2);
			pos.transform.position = PosBuf;
			// The check comes after the position update, so the final frame (sec ≥ 1, fraction
			// clamped to 1) places the object exactly at Pos2's height before the loop ends.
			if (sec >= 1){ 
				break;
			}
			yield return 0;
		}
		yield return new WaitForSeconds (0.2f);
		LinkGuiManager.RoomObj [3].transform.Find ("Pos").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [3].transform.Find ("ZZCoin").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [3].transform.Find ("Pos2").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [3].transform.Find ("ZZCoin2").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [3].transform.Find ("-25").gameObject.SetActive (true);
		// Flag 24 is set to 2, not 1, so RoomChange's flag-24 block (which tests for 1) does not
		// fire on the next replay.
		NazoFlag [24] = 2;
		PlayerPrefsSetInt (24, 2);
		LinkGuiManager.isMove = true;
	}

	void MahouBinBlack()
	{
		// This has no precondition, so every call starts a fresh run of the sequence.
		StartCoroutine (CoMahouBinBlack ());
	}

	//部屋 13
	IEnumerator CoMahouBinBlack()
	{
		LinkGuiManager.isMove = false;
		// The timeline is: show D; after 0.5 s show F; after another 0.5 s swap C/D for G/E and
		// the "-88" marker for "-89"; after 1 s hide F and set flag 88. The whole sequence takes 2
		// s.
		LinkGuiManager.RoomObj [13].transform.Find ("D").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [13].transform.Find ("F").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [13].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [13].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [13].transform.Find ("G").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [13].transform.Find ("E").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [13].transform.Find ("-88").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [13].transform.Find ("-89").gameObject.SetActive (true);
		yield return new WaitForSeconds(1f);
		LinkGuiManager.RoomObj [13].transform.Find ("F").gameObject.SetActive (false);
		NazoFlag [88] = 2;
		PlayerPrefsSetInt (88, 2);
		LinkGuiManager.isMove = true;
	}

	void CheckBerroomTakaraOku()
	{
		// Both children must be active before the sequence starts. The coroutine then hides both,
		// which stops this test from matching again afterwards.
		if (LinkGuiManager.RoomObj [56].transform.Find ("C").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [56].transform.Find ("D").gameObject.activeSelf) {
			StartCoroutine (CoCheckBerroomTakaraOku ());
		}
	}

	//部屋 56
	IEnumerator CoCheckBerroomTakaraOku()
	{
		// Over 1 s, C and D are replaced by E and F, then by G, and panel child "61" is shown.
		// Flags 77 and 78 are cleared and flag 79 is set.
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [56].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("E").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [56].transform.Find ("F").gameObject.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj [56].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("G").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [56].transform.Find ("61").gameObject.SetActive (true);
		NazoFlag [77] = 0;
		NazoFlag [78] = 0;
		NazoFlag [79] = 1;
		PlayerPrefsSetInt (77, 0);
		PlayerPrefsSetInt (78, 0);
		PlayerPrefsSetInt (79, 1);
		LinkGuiManager.isMove = true;
	}

	void MahouBinAttackGet()
	{
		// As with MahouBinBlack, this has no precondition: every call starts the sequence.
		StartCoroutine (CoMahouBinAttackGet ());
	}

	//部屋 55
	IEnumerator CoMahouBinAttackGet()
	{
		LinkGuiManager.isMove = false;
		// Besides room 55's own swap, this shows children in rooms 26, 24 and 21. It then waits 1
		// s, hides D, and sets flag 74 to 2, a value RoomChange's blocks never test for.
		LinkGuiManager.RoomObj [55].transform.Find ("E").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [55].transform.Find ("D").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [55].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [55].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [55].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("G").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("H").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [24].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [24].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [21].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [21].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [55].transform.Find ("-74").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [55].transform.Find ("-75").gameObject.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		LinkGuiManager.RoomObj [55].transform.Find ("D").gameObject.SetActive (false);
		NazoFlag [74] = 2;
		PlayerPrefsSetInt (74, 2);
		LinkGuiManager.isMove = true;
	}

	void CheckBerroomTakara()
	{
		// Room 26's B and C are the same children the coroutine hides, so a completed run no
		// longer satisfies this test.
		if (LinkGuiManager.RoomObj [26].transform.Find ("B").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [26].transform.Find ("C").gameObject.activeSelf) {
			StartCoroutine (CoCheckBerroomTakara ());
		}
	}

	//部屋 26
	IEnumerator CoCheckBerroomTakara()
	{
		// This is the same two-step, 1 s pattern as CoCheckBerroomTakaraOku, applied to room 26.
		// Flags 70 and 71 are cleared, flag 72 is set, and panel child "59" is shown.
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [26].transform.Find ("B").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("D").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("E").gameObject.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj [26].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("F").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [26].transform.Find ("59").gameObject.SetActive (true);
		NazoFlag [70] = 0;
		NazoFlag [71] = 0;
		NazoFlag [72] = 1;
		PlayerPrefsSetInt (70, 0);
		PlayerPrefsSetInt (71, 0);
		PlayerPrefsSetInt (72, 1);
		LinkGuiManager.isMove = true;
	}

	//ハウセキ
	void ChechHouseki()
	{
		// All four of room 50's C through F must be active. There is no repeat guard, so later
		// matches re-apply the same state.
		if (LinkGuiManager.RoomObj [50].transform.Find ("C").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [50].transform.Find ("D").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [50].transform.Find ("E").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [50].transform.Find ("F").gameObject.activeSelf) {
			LinkGuiManager.RoomObj [50].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [31].transform.Find ("A").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [31].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [29].transform.Find ("E").gameObject.SetActive (true);
			// The "-8" marker in room 31 is shown only while flag 8 is still 0.
			if (NazoFlag [8] == 0) {
				LinkGuiManager.RoomUIObj [31].transform.Find ("-8").gameObject.SetActive (true);
			}
			NazoFlag [57] = 1;
			PlayerPrefsSetInt (57, 1);
		}
	}

	IEnumerator CoCheckFood()
	{
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		SetEff (LinkGuiManager.EffPosObj.transform.Find ("35").gameObject, 3);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [35].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("G (1)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("B (2)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("C (3)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [52].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj[35].transform.Find ("H").gameObject.SetActive (false);
		LinkSoundScript.EffNumFals (5);
		// Flags 45, 47, 49, 51 and 53 are cleared and flag 54 is set. With ChangeX0 at 47, slots
		// 47 through 53 overlap CheckCookie's range, and CheckDoll also clears slot 54.
		NazoFlag [45] = 0;
		NazoFlag [47] = 0;
		NazoFlag [49] = 0;
		NazoFlag [51] = 0;
		NazoFlag [53] = 0;
		NazoFlag [54] = 1;
		PlayerPrefsSetInt (45, 0);
		PlayerPrefsSetInt (47, 0);
		PlayerPrefsSetInt (49, 0);
		PlayerPrefsSetInt (51, 0);
		PlayerPrefsSetInt (53, 0);
		PlayerPrefsSetInt (54, 1);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-46").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-48").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-50").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-52").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("I").gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		SetEff (LinkGuiManager.EffPosObj.transform.Find ("35").gameObject, 4);
		yield return new WaitForSeconds (0.2f);
		LinkGuiManager.RoomObj [35].transform.Find ("I").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("J").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-55").gameObject.SetActive (true);
		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// This is the single write path used by the checks and coroutines. It updates the array and
	/// writes the same value to both the live and "Bak" keys, which is what lets Start's fallback
	/// restore it. The index must be 0..99.
	/// </summary>
	public void PlayerPrefsSetInt(int fFlagNum, int fNum)
	{
		NazoFlag[fFlagNum] = fNum;
		PlayerPrefs.SetInt("NazoFlag" + fFlagNum, NazoFlag[fFlagNum]);
		PlayerPrefs.SetInt("NazoFlagBak" + fFlagNum, NazoFlag[fFlagNum]);
	}

	//天秤
	public void SetTenBin(GameObject go)
	{
		// The tapped object's name selects the side. "L" uses slots B, C and D in room 39,
		// mirrored by E/F/G in room 5 and F/G/H in room 0. "R" uses E/F/G, H/I/J and I/J/K. Any
		// other name skips both branches but still runs the final check below.
		if (go.name == "L") {
			bool fAlertFlag = false;
			// If the side already holds anything, the tap only clears it in all three rooms.
			// fAlertFlag stays true, so nothing is placed on that tap.
			if (LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.activeSelf ||
				LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.activeSelf ||
				LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.activeSelf) {
				fAlertFlag = true;
			}
			LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (false);
			if (fAlertFlag == false) {
				// On an empty side, the first item held is placed, checking ItemFlag 2, then 3,
				// then 4, and its copy on the opposite side is hidden. For example, tapping L with
				// only ItemFlag[3]==1 shows room 39 B, room 5 E and room 0 F, and hides E, H and
				// I.
				if (LinkItemBox.ItemFlag [2] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (false);
				} else if (LinkItemBox.ItemFlag [3] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (false);
				} else if (LinkItemBox.ItemFlag [4] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);
				}
			}
		}
		if (go.name == "R") {
			bool fAlertFlag = false;
			if (LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.activeSelf ||
				LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.activeSelf ||
				LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.activeSelf) {
				fAlertFlag = true;
			}
			LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (false);
			if (fAlertFlag == false) {
				if (LinkItemBox.ItemFlag [2] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (true);
				} else if (LinkItemBox.ItemFlag [3] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (true);
				} else if (LinkItemBox.ItemFlag [4] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (true);
				}
			}
		}
		// The win state is item 3 on the left (B) and item 4 on the right (F). Input is locked
		// here, and the coroutine sets it back to true at its end.
		if (LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.activeSelf &&
			LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.activeSelf) {
			LinkGuiManager.isMove = false;
			SetEff (LinkGuiManager.EffPosObj.transform.Find ("39").gameObject, 1);
			StartCoroutine (CoSetTenbin ());
		}
	}

	IEnumerator CoSetTenbin()
	{
		// isMove is already false from SetTenBin. The timeline is: 0.5 s, remove both placed items
		// and delete items 3 and 4 from the item box; 0.8 s, effect; 0.2 s, show H/K/L and "-16";
		// 0.5 s, unlock. Nothing in this sequence writes NazoFlag.
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);
		LinkItemBox.DelItemBox (3);
		LinkItemBox.DelItemBox (4);
		yield return new WaitForSeconds (0.8f);
		SetEff (LinkGuiManager.EffPosObj.transform.Find ("39").gameObject, 2);
		yield return new WaitForSeconds (0.2f);
		LinkGuiManager.RoomObj [39].transform.Find ("H").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [5].transform.Find ("K").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [0].transform.Find ("L").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [39].transform.Find ("-16").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.isMove = true;
	}

	public void SetEffect(GameObject go, string name, int Effnum, float scale, float shindo)
	{
		// The foreach goes over direct children only. Every child whose name matches plays one
		// effect, so several matches play several effects and no match plays none.
		foreach (Transform child in go.transform) {
			if (child.name == name) {
				Vector3 pos = child.position;
				// shindo is the fraction of the way from the child toward CanvasCameraObj, clamped
				// to 0..1 by Lerp on each axis. For example, with shindo 0.25, child x 8 and
				// camera-object x 0, the result is x 6.
				pos.x = Mathf.Lerp (pos.x, CanvasCameraObj.transform.position.x, shindo);
				pos.y = Mathf.Lerp (pos.y, CanvasCameraObj.transform.position.y, shindo);
				pos.z = Mathf.Lerp (pos.z, CanvasCameraObj.transform.position.z, shindo);
				LinkSoundScript.PlayEff (pos, Effnum, 3, scale);
			}
		}
	}

	public void SetEff(GameObject go, int set)
	{
		int a = 0;
		foreach (Transform child in go.transform) {
			a = int.Parse (child.name);
		}
	}

	//デバッグ用
	public void SetDellAll()
	{
		// Every PlayerPrefs key is deleted, including ResetData and all "Bak" copies. The next
		// Start therefore reads mode 0, takes the resume branch, and loads zero for every flag and
		// counter.
		PlayerPrefs.DeleteAll();
	}
}
