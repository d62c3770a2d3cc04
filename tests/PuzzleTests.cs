/*
 * Drives PuzzleScript puzzles with host commands and checks progress through Play.Flag. Press
 * sends one call per button index in order, so a sequence reads as the answer entered. Each test
 * resumes in the puzzle's room, sometimes with items placed in box slots through prefs. Most tests
 * first enter a wrong or overlong sequence to show the flag stays 0, then the right one. A solve
 * sets the flag to 1, closes the panel, frees movement and shows new room objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PuzzleTests
{
	static void Press(string method, params int[] buttons)
	{
		foreach (int b in buttons) Do("call PuzzleScript." + method + " " + b);
	}

	[Fact]
	public void DialPanelSolvesOnTheRightAnswerOnly()
	{
		Resume(18);
		PuzzleScript puzzle = Script<PuzzleScript>();
		GuiManager gui = Script<GuiManager>();
		// Opening a panel blocks room movement until it closes, and sounds se13.
		Do("call PuzzleScript.PushPanelOpenButton 1");
		Assert.True(puzzle.PanelObj[1].activeSelf);
		Assert.False(gui.isMove);
		Assert.True(Logged("sound se13"));
		// After presses 0, 2, 2 the third dial shows RandC2; OK on this wrong answer sounds se10
		// and keeps the panel open.
		Press("PushRandButton", 0, 2, 2);
		Assert.Equal("RandC2", puzzle.RandImage[2].GetComponent<UnityEngine.UI.Image>().sprite.name);
		Do("call PuzzleScript.PushRandOKButton");
		Assert.True(Logged("sound se10"));
		Assert.Equal(0, Flag(4));
		Assert.True(puzzle.PanelObj[1].activeSelf);
		// Seven more presses of button 2 give the right answer; OK then sets flag 4, closes the
		// panel, frees movement and sounds se11.
		Press("PushRandButton", Enumerable.Repeat(2, 7).ToArray());
		Do("call PuzzleScript.PushRandOKButton");
		Assert.Equal(1, Flag(4));
		Assert.False(puzzle.PanelObj[1].activeSelf);
		Assert.True(gui.isMove);
		Assert.True(Logged("sound se11"));
		Assert.True(UI(18, "-20").activeSelf);
		// Once solved, the panel no longer opens.
		Do("call PuzzleScript.PushPanelOpenButton 1");
		Assert.False(puzzle.PanelObj[1].activeSelf);
		Assert.True(gui.isMove);
	}

	[Fact]
	public void IngotAndBanquetSequencesClearPastTheirLength()
	{
		Resume(0);
		PuzzleScript puzzle = Script<PuzzleScript>();
		Do("call PuzzleScript.PushPanelOpenButton 8");
		// A fifth ingot press resets the count to 0 and hides every button, so the four-press
		// answer can be entered afresh.
		Press("PushKinButton", 0, 4, 0, 1, 3);
		Assert.Equal(0, puzzle.KinNum);
		Assert.All(puzzle.KinButtonObj, o => Assert.False(o.activeSelf));
		// The four presses 0, 4, 0, 1 followed by OK set flag 14 and close the panel.
		Press("PushKinButton", 0, 4, 0, 1);
		Do("call PuzzleScript.PushKinOKButton");
		Assert.Equal(1, Flag(14));
		Assert.False(puzzle.PanelObj[8].activeSelf);

		Do("call PuzzleScript.PushPanelOpenButton 9");
		// Five banquet presses fill the sequence, the fifth showing EnpiE3; a sixth clears it, and
		// OK on the empty entry leaves flag 15 at 0.
		Press("PushEnpiButton", 2, 1, 4, 0, 3);
		Assert.Equal("EnpiE3", puzzle.EnpiButtonObj[4].GetComponent<UnityEngine.UI.Image>().sprite.name);
		Press("PushEnpiButton", 1);
		Assert.Equal(0, puzzle.EnpiNum);
		Assert.All(puzzle.EnpiButtonObj, o => Assert.False(o.activeSelf));
		Do("call PuzzleScript.PushEnpiOKButton");
		Assert.Equal(0, Flag(15));
		Press("PushEnpiButton", 2, 1, 4, 0, 3);
		Do("call PuzzleScript.PushEnpiOKButton");
		Assert.Equal(1, Flag(15));
		Assert.True(Script<GuiManager>().isMove);
	}

	[Fact]
	public void GachaTakesTheLeverThenTurnsACoinIntoItsPrize()
	{
		// Slot 0 holds item 6 and slot 1 item 4; the first coin press uses item 6 and sets flag 8,
		// the second uses item 4 and starts play.
		Resume(1, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 6), ("ItemFlag6", 1), ("BoxItemNum1", 4), ("ItemFlag4", 1));
		PuzzleScript puzzle = Script<PuzzleScript>();
		ItemBox box = Script<ItemBox>();
		Do("call PuzzleScript.PushPanelOpenButton 0");
		Assert.True(puzzle.GachaRootObj.activeSelf);
		Assert.False(UI(1, "9").activeSelf);
		Do("call PuzzleScript.PushGachaCoinButton");
		Assert.Equal(1, Flag(8));
		Assert.Equal(0, box.ItemFlag[6]);
		Assert.Equal(1, box.ItemFlag[4]);
		Do("call PuzzleScript.PushGachaCoinButton");
		Assert.Equal(0, box.ItemFlag[4]);
		Assert.True(puzzle.isGachaPlay);
		// Closing during play leaves the root shown with its animator in the Gacha state.
		Do("call PuzzleScript.PushCloseButton 0", "wait 1.3");
		Assert.True(puzzle.GachaRootObj.activeSelf);
		Assert.Equal("Gacha", puzzle.GachaRootObj.transform.Find("Gacha").GetComponent<Animator>().state);
		// The prize, item 5, arrives between 3.8 and 4.0 seconds later, in slot 0, which item 6
		// left free.
		Do("wait 3.8");
		Assert.Equal(0, box.ItemFlag[5]);
		Do("wait 0.2");
		Assert.Equal(1, box.ItemFlag[5]);
		Assert.Equal(5, box.BoxItemNum[0]);
		Do("wait 2");
		Assert.False(puzzle.isGachaPlay);
		// Only after play ends does closing hide the root and show UI objects 0 and 9 of room 1.
		Do("call PuzzleScript.PushCloseButton 0");
		Assert.False(puzzle.GachaRootObj.activeSelf);
		Assert.True(UI(1, "0").activeSelf);
		Assert.True(UI(1, "9").activeSelf);
		Assert.True(Script<GuiManager>().isMove);
	}

	[Fact]
	public void InRoomSwitchesSolveAtTheirTargetStates()
	{
		Resume(1);
		// Presses 3, 3, 2, 1 leave flag 6 at 0; one press of 0 sets it, and F shows afterwards.
		Press("PushHanaButton", 3, 3, 2, 1);
		Assert.Equal(0, Flag(6));
		Press("PushHanaButton", 0);
		Assert.Equal(1, Flag(6));
		Press("PushHanaButton", 0);
		Assert.True(Room(1, "F").activeSelf);

		Resume(1);
		// After these nine presses flag 12 is still 0 and J (3) shows; a tenth press of 3 solves
		// it.
		Press("PushFlowButton", 0, 0, 0, 0, 1, 1, 2, 3, 3);
		Assert.Equal(0, Flag(12));
		Assert.True(Room(1, "J (3)").activeSelf);
		Press("PushFlowButton", 3);
		Assert.Equal(1, Flag(12));

		// The iro switches in room 6 change other rooms: B (2) of room 3 shows during entry, B of
		// room 0 once flag 1 is set.
		Resume(6);
		Press("PushIroButton", 2, 0, 0, 0, 0, 1, 1);
		Assert.Equal(0, Flag(1));
		Assert.True(Room(3, "B (2)").activeSelf);
		Press("PushIroButton", 2, 2, 2, 2);
		Assert.Equal(1, Flag(1));
		Assert.True(Room(0, "B").activeSelf);
	}

	[Fact]
	public void MilkPackSelectionHoldsFourAndUsesTheItem()
	{
		// Slot 1 holds item 7. Picks 0, 3, 4, 6, then 6 again to drop it, then 5 and 7 end at
		// milk4 with 7 not shown, so four is the limit.
		Resume(11, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 2), ("ItemFlag2", 1), ("BoxItemNum1", 7), ("ItemFlag7", 1));
		ItemBox box = Script<ItemBox>();
		UnityEngine.UI.Image milk = box.ItemBoxObj[1].transform.Find("ItemImage").GetComponent<UnityEngine.UI.Image>();
		foreach (string n in new[] { "0", "3", "4", "6", "6", "5", "7" }) Do("call PuzzleScript.PushApple " + n);
		Assert.Equal("milk4", milk.sprite.name);
		Assert.False(Room(11, "7").activeSelf);
		Assert.True(Room(9, "5").activeSelf);
		// Picking 5 again deselects it and the image falls to milk3.
		Do("call PuzzleScript.PushApple 5");
		Assert.Equal("milk3", milk.sprite.name);
		// OK with three picks leaves flag 17 at 0.
		Do("call PuzzleScript.PushAppleOK");
		Assert.Equal(0, Flag(17));
		// Re-picking 5 restores 0, 3, 4, 5, which solves it and uses up item 7, emptying slot 1.
		Do("call PuzzleScript.PushApple 5", "call PuzzleScript.PushAppleOK");
		Assert.Equal(1, Flag(17));
		Assert.Equal(0, box.ItemFlag[7]);
		Assert.Equal(0, box.BoxItemNum[1]);
		Assert.True(UI(11, "-32").activeSelf);
	}
}
