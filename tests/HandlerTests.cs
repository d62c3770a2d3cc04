/*
 * Calls the scripts' handlers and checks their effects: the screenshot key, a pressed button's
 * scaling, the arrangement puzzles, the balance, and the CheckKasa, InuChange and SetDellAll
 * calls. Each test starts from Resume with a room number and optional saved values, then reads
 * objects through Room and UI and puzzle flags through Flag.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Play;

public class HandlerTests
{
	[Fact]
	public void KeyAWritesTheSameScreenshotFile()
	{
		// LinuxPlayer is a desktop platform, so the stub writes under the working folder; the old
		// file is deleted first so that the check below proves this run wrote it.
		string file = Path.Combine(Directory.GetCurrentDirectory(), "Screenshot", "Screenshot.png");
		if (File.Exists(file)) File.Delete(file);
		Resume(0);
		Do("key A");
		Assert.True(File.Exists(file));
		Do("key A");
		// The second press reuses the same path rather than making a new name, and the log shows
		// two writes to it.
		Assert.Equal(2, Engine.Lines.Count(l => l == "screenshot " + file));
		File.Delete(file);
	}

	[Fact]
	public void PressedButtonGrowsWhileInputIsAllowed()
	{
		Resume(0);
		ButtonScript button = Script<ButtonScript>();
		GameObject target = UI(0, "1");
		// The handler scales the object named by pointerPressRaycast.
		PointerEventData press = new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = target } };
		button.OnPointerDown(press);
		Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), target.transform.localScale);
		button.OnPointerClick(press);
		Assert.Equal(new Vector3(1, 1, 1), target.transform.localScale);
		button.OnPointerDown(press);
		button.OnEndDrag(press);
		Assert.Equal(new Vector3(1, 1, 1), target.transform.localScale);
		// With isMove false, input is blocked, so a press leaves the scale at 1.
		Script<GuiManager>().isMove = false;
		button.OnPointerDown(press);
		Assert.Equal(new Vector3(1, 1, 1), target.transform.localScale);
	}

	[Fact]
	public void ArrangementChecksSolveOnlyWhenThePiecesStandRight()
	{
		Resume(0, RuntimePlatform.LinuxPlayer, ("NazoFlag47", 1), ("NazoFlag25", 1), ("NazoFlag65", 1), ("NazoFlag50", 1));
		ChangeRoom changeRoom = Script<ChangeRoom>();
		(System.Action check, int room, string[] pieces, int cleared, int result, string button)[] cases = {
			(changeRoom.CheckCookie, 22, new[] { "X0", "XX1", "XXX2", "XXXX3" }, 47, 55, "-48"),
			(changeRoom.CheckPenPen, 13, new[] { "Z0", "ZZ1", "ZZZ2", "ZZZZ3" }, 25, 33, "-26"),
			(changeRoom.CheckFood, 16, new[] { "Z3", "ZZ2", "ZZZ0", "ZZZZ1" }, 65, 73, "-66"),
			(changeRoom.CheckDoll, 23, new[] { "Z0", "ZZ1", "ZZZ2", "ZZZZ3" }, 50, 58, "-51"),
		};
		// Each case holds a check, its room, the pieces with the first one held back, a flag set
		// to 1 that solving clears, the flag that solving sets, and a button that must hide; with
		// the first piece still hidden, the check must change nothing.
		foreach (var c in cases) {
			foreach (string p in c.pieces.Skip(1)) Room(c.room, p).SetActive(true);
			c.check();
			Assert.Equal((1, 0), (Flag(c.cleared), Flag(c.result)));
			Room(c.room, c.pieces[0]).SetActive(true);
			// The food puzzle also needs NazoFlag 44, so even with every piece right it stays
			// unsolved until that flag is set.
			if (c.room == 16) {
				c.check();
				Assert.Equal(0, Flag(c.result));
				changeRoom.NazoFlag[44] = 1;
			}
			c.check();
			Assert.Equal((0, 1), (Flag(c.cleared), Flag(c.result)));
			Assert.Equal(1, PlayerPrefs.GetInt("NazoFlagBak" + c.result, 0));
			Assert.False(UI(c.room, c.button).activeSelf);
		}
		Assert.True(Room(3, "F").activeSelf);
		Assert.True(UI(16, "-74").activeSelf);

		foreach (string p in new[] { "J", "K", "L", "M" }) Room(2, p).SetActive(true);
		changeRoom.CheckColorItem();
		Assert.Equal(1, Flag(61));
		Assert.True(UI(2, "14").activeSelf);
		// Once solved, the colour puzzle stays solved when a piece is hidden again, unlike the
		// drawer check below, which undoes flag 52 and hides -53.
		Room(2, "J").SetActive(false);
		changeRoom.CheckColorItem();
		Assert.Equal(1, Flag(61));

		foreach (string p in new[] { "C", "D", "E", "F", "G" }) Room(15, p).SetActive(true);
		changeRoom.CheckHikidashi();
		Assert.Equal(1, Flag(52));
		Assert.True(UI(15, "-53").activeSelf);
		Room(15, "E").SetActive(false);
		changeRoom.CheckHikidashi();
		Assert.Equal(0, Flag(52));
		Assert.False(UI(15, "-53").activeSelf);
	}

	[Fact]
	public void BalancePlacesOneWeightAPressAndSolvesWithItemsThreeAndFour()
	{
		Resume(39, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 4), ("ItemFlag4", 1), ("BoxItemNum1", 2), ("ItemFlag2", 1));
		ItemBox box = Script<ItemBox>();
		GuiManager gui = Script<GuiManager>();
		Do("call ChangeRoom.SetTenBin UIRoot/39/R");
		Assert.True(Room(39, "G").activeSelf);
		Do("call ItemBox.DelItemBox 2", "call ChangeRoom.SetTenBin UIRoot/39/R");
		Assert.False(Room(39, "G").activeSelf);
		Assert.False(Room(39, "F").activeSelf);
		Do("call ChangeRoom.SetTenBin UIRoot/39/R");
		Assert.True(Room(39, "F").activeSelf);
		Assert.True(Room(5, "I").activeSelf);
		Do("call ItemBox.GetItem 3", "call ChangeRoom.SetTenBin UIRoot/39/L");
		Assert.True(Room(39, "B").activeSelf);
		// While the solved balance plays out, isMove stays false, so input is blocked until H and
		// -16 appear about 2.1 s later.
		Assert.False(gui.isMove);
		Do("wait 0.6");
		Assert.False(Room(39, "B").activeSelf);
		Assert.Equal((0, 0), (box.ItemFlag[3], box.ItemFlag[4]));
		Do("wait 1.5");
		Assert.True(Room(39, "H").activeSelf);
		Assert.True(UI(39, "-16").activeSelf);
		Assert.True(gui.isMove);
	}

	[Fact]
	public void KasaDogAndDeleteAll()
	{
		Resume(0, RuntimePlatform.LinuxPlayer, ("NazoFlag34", 1), ("NazoFlag35", 2));
		ChangeRoom changeRoom = Script<ChangeRoom>();
		// Lists which of room 0's objects numbered 0 to 26 are shown.
		int[] shown() { return Enumerable.Range(0, 27).Where(i => Room(0, i.ToString()).activeSelf).ToArray(); }
		// With NazoFlag 34 at 1 and 35 at 2, only object 15 shows; with 34 and 36 at 2, only 26
		// shows; with 36 at 3, none shows.
		changeRoom.CheckKasa();
		Assert.Equal(new[] { 15 }, shown());
		changeRoom.NazoFlag[34] = 2;
		changeRoom.NazoFlag[36] = 2;
		changeRoom.CheckKasa();
		Assert.Equal(new[] { 26 }, shown());
		changeRoom.NazoFlag[36] = 3;
		changeRoom.CheckKasa();
		Assert.Empty(shown());

		changeRoom.InuChange(1);
		Assert.True(Room(3, "C").activeSelf && Room(4, "B").activeSelf && UI(4, "20").activeSelf);
		Assert.False(Room(4, "A").activeSelf);
		changeRoom.InuChange(2);
		Assert.False(Room(3, "C").activeSelf || Room(4, "B").activeSelf);

		// SetDellAll clears the saved values, so NazoFlag0 reads back as the default of -1.
		changeRoom.SetDellAll();
		Assert.Equal(-1, PlayerPrefs.GetInt("NazoFlag0", -1));
	}
}
