/*
 * Checks room moves and the item box through GuiManager.PushButton, whose argument is a UIRoot
 * path. AssertOnlyRoom demands that exactly one room and its UI are active, and that the room
 * number is held in the flag array and in both NazoFlag0 keys. The other tests pick items up, fill
 * the box so pickups are refused, and reload the scene to see items kept and a reset clear them.
 * They also use items singly or three together to set change flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RoomTests
{
	static void AssertOnlyRoom(int room)
	{
		GuiManager gui = Script<GuiManager>();
		// Both lists of active indices must equal the one room, so a room left active fails.
		Assert.Equal(new[] { room }, Enumerable.Range(0, gui.RoomObj.Length).Where(i => gui.RoomObj[i].activeSelf).ToArray());
		Assert.Equal(new[] { room }, Enumerable.Range(0, gui.RoomUIObj.Length).Where(i => gui.RoomUIObj[i].activeSelf).ToArray());
		Assert.Equal(room, Flag(0));
		Assert.Equal(room, PlayerPrefs.GetInt("NazoFlag0", -1));
		Assert.Equal(room, PlayerPrefs.GetInt("NazoFlagBak0", -1));
	}

	[Fact]
	public void RoomButtonsSlideZoomSwapAndZoomOut()
	{
		Resume(0);
		GuiManager gui = Script<GuiManager>();
		// Moving from room 0 to 1 is animated: input is locked, se18 plays, and room 0 stays shown
		// for the 0.5 second move.
		Do("call GuiManager.PushButton UIRoot/0/1");
		Assert.False(gui.isMove);
		Assert.True(gui.RoomObj[0].activeSelf);
		Assert.True(Logged("sound se18"));
		Do("wait 0.5");
		Assert.True(gui.isMove);
		AssertOnlyRoom(1);
		// The arriving room is reparented under RoomSpriteObj.
		Assert.Same(gui.RoomSpriteObj.transform, gui.RoomObj[1].transform.parent);

		// From 1 back to 0 and then to 4 is a zoom with se2; afterwards room 4 is back at unit
		// scale.
		Do("call GuiManager.PushButton UIRoot/1/0", "wait 0.5", "call GuiManager.PushButton UIRoot/0/4");
		Assert.True(Logged("sound se2"));
		Assert.False(gui.isMove);
		Do("wait 0.5");
		Assert.True(gui.isMove);
		Assert.Equal(new Vector3(1, 1, 1), gui.RoomObj[4].transform.localScale);
		AssertOnlyRoom(4);

		// From 4 to 8 the swap needs no wait.
		Do("call GuiManager.PushButton UIRoot/4/8");
		AssertOnlyRoom(8);

		// From 8 to 0 takes 0.5 seconds and leaves room 8 at unit scale.
		Do("call GuiManager.PushButton UIRoot/8/0");
		Assert.False(gui.isMove);
		Do("wait 0.5");
		AssertOnlyRoom(0);
		Assert.Equal(new Vector3(1, 1, 1), gui.RoomObj[8].transform.localScale);
	}

	[Fact]
	public void PickUpFillsFirstFreeSlotAndFullBoxBlocksInput()
	{
		Resume(17);
		ItemBox box = Script<ItemBox>();
		// The pickup goes into slot 0, the first free one, as item 1; flag 3 is set, its button
		// hides and B appears.
		Do("call GuiManager.PushButton UIRoot/17/-3");
		Assert.Equal(1, box.BoxItemNum[0]);
		Assert.Equal(1, box.ItemFlag[1]);
		GameObject image = box.ItemBoxObj[0].transform.Find("ItemImage").gameObject;
		Assert.True(image.activeSelf);
		Assert.Equal("item1", image.GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(1, Flag(3));
		Assert.False(UI(17, "-3").activeSelf);
		Assert.True(Room(17, "B").activeSelf);

		// Every slot gets item 2, so the box is full.
		var full = Enumerable.Range(0, box.ItemBoxObj.Length).Select(i => ("BoxItemNum" + i, 2)).Append(("ItemFlag2", 1)).ToArray();
		Resume(9, RuntimePlatform.LinuxPlayer, full);
		GuiManager gui = Script<GuiManager>();
		// A pickup into a full box shows the notice, locks input and leaves flag 7 at 0; even a
		// room button does nothing until the notice is dismissed.
		Do("call GuiManager.PushButton UIRoot/9/-7");
		Assert.True(gui.ItemBoxFulObj.activeSelf);
		Assert.False(gui.isMove);
		Assert.Equal(0, Flag(7));
		Do("call GuiManager.PushButton UIRoot/9/13");
		Assert.Equal(9, Flag(0));
		Do("call GuiManager.PushItemBoxFullButton");
		Assert.False(gui.ItemBoxFulObj.activeSelf);
		Assert.True(gui.isMove);
	}

	[Fact]
	public void ItemsAreKeptAcrossAReloadAndClearedByANewGame()
	{
		// Only Bak keys are set, yet slot 1 loads item 9.
		Resume(17, RuntimePlatform.LinuxPlayer, ("BoxItemNumBak1", 9), ("ItemFlagBak9", 1));
		Assert.Equal(9, Script<ItemBox>().BoxItemNum[1]);
		// Pick up item 1, delete item 9, then reload: slot 0 holds 1 and slot 1 is empty, so both
		// changes were saved.
		Do("call GuiManager.PushButton UIRoot/17/-3", "call ItemBox.DelItemBox 9", "wait 0.1", "load Game", "wait 0.6");
		ItemBox box = Script<ItemBox>();
		Assert.Equal(new[] { 1, 0 }, box.BoxItemNum.Take(2));
		Assert.Equal(1, box.ItemFlag[1]);
		Assert.Equal(0, box.ItemFlag[9]);
		Assert.True(box.ItemBoxObj[0].transform.Find("ItemImage").gameObject.activeSelf);
		// With ResetData 1 the reload empties every slot and zeroes the Bak keys too.
		Do("pref ResetData 1", "load Game", "wait 0.1");
		box = Script<ItemBox>();
		Assert.All(box.BoxItemNum, n => Assert.Equal(0, n));
		Assert.Equal(0, box.ItemFlag[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("ItemFlagBak1", -1));
	}

	[Fact]
	public void UsingItemsTakesThemOutAndAppliesTheirChange()
	{
		// Using item 12 from slot 0 at -23 empties the slot, sets flag 23, shows B and sounds se4.
		Resume(14, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 12), ("ItemFlag12", 1));
		ItemBox box = Script<ItemBox>();
		Do("call GuiManager.PushButton UIRoot/14/-23");
		Assert.Equal(0, box.ItemFlag[12]);
		Assert.Equal(0, box.BoxItemNum[0]);
		Assert.Equal(1, Flag(23));
		Assert.True(Room(14, "B").activeSelf);
		Assert.False(UI(14, "-23").activeSelf);
		Assert.True(Logged("sound se4"));

		// Here -24 leaves flag 24 at 0 with its button still shown, and -29 leaves flag 29 at 0
		// even after 2 seconds.
		Do("call GuiManager.PushButton UIRoot/14/-24");
		Assert.Equal(0, Flag(24));
		Assert.True(UI(14, "-24").activeSelf);
		Do("call GuiManager.PushButton UIRoot/14/-29", "wait 2");
		Assert.Equal(0, Flag(29));

		// With flags 23 to 28 set, -29 hides the UI root; 1.6 seconds later flag 29 is set, C and
		// D show and the root returns.
		Resume(14, RuntimePlatform.LinuxPlayer, ("NazoFlag23", 1), ("NazoFlag24", 1), ("NazoFlag25", 1), ("NazoFlag26", 1), ("NazoFlag27", 1), ("NazoFlag28", 1));
		Do("call GuiManager.PushButton UIRoot/14/-29");
		Assert.False(Script<GuiManager>().UIRootObj.activeSelf);
		Do("wait 1.6");
		Assert.Equal(1, Flag(29));
		Assert.True(Room(14, "C").activeSelf);
		Assert.True(Room(14, "D").activeSelf);
		Assert.True(Script<GuiManager>().UIRootObj.activeSelf);

		Resume(15);
		// In room 15, -38 sounds se20 but leaves flag 38 at 0.
		Do("call GuiManager.PushButton UIRoot/15/-38");
		Assert.True(Logged("sound se20"));
		Assert.Equal(0, Flag(38));
	}

	[Fact]
	public void ThreeKeysTogetherOpenChange36()
	{
		Resume(21, RuntimePlatform.LinuxPlayer, ("BoxItemNum0", 14), ("ItemFlag14", 1), ("BoxItemNum1", 15), ("ItemFlag15", 1), ("BoxItemNum2", 13), ("ItemFlag13", 1));
		// Keys 13 to 15: the first two uses sound se4 and leave flag 36 at 0; the third sounds
		// se11, and after a further delay it sets the flag, swaps B for E, shows -37 and removes
		// all three items.
		Do("call GuiManager.PushButton UIRoot/21/-33", "wait 1", "call GuiManager.PushButton UIRoot/21/-34", "wait 1");
		Assert.Equal(0, Flag(36));
		Assert.True(Logged("sound se4"));
		Do("call GuiManager.PushButton UIRoot/21/-35", "wait 0.2");
		Assert.Equal(0, Flag(36));
		Assert.True(Logged("sound se11"));
		Do("wait 0.5");
		Assert.Equal(1, Flag(36));
		Assert.True(Room(21, "E").activeSelf);
		Assert.False(Room(21, "B").activeSelf);
		Assert.True(UI(21, "-37").activeSelf);
		Assert.All(new[] { 13, 14, 15 }, i => Assert.Equal(0, Script<ItemBox>().ItemFlag[i]));
	}
}
