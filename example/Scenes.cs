// The host's scenes: each is built in code the way its scene file would hold it, with the objects
// the scripts reach by field or by name, blank placeholder sprites, clips and textures, and the
// Inspector's values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Scenes
	{
		/// <summary>
		/// Half of 1080 and 1920. The canvases, the camera and every room image are placed on this
		/// point.
		/// </summary>
		public static readonly Vector3 Center = new Vector3(540, 960, 0);
		/// <summary>The current scene's panels and texts, for the host's show command.</summary>
		public static readonly List<GameObject> Panels = new List<GameObject>();
		/// <summary>
		/// Both lists are refilled by Txt and Panel and emptied by each Build, so show lists only
		/// the current scene's objects.
		/// </summary>
		public static readonly List<Text> Texts = new List<Text>();

		/// <summary>Items that a pick-up action gives, indexed by item number (ItemBox.GetItemNum).</summary>
		public static readonly int[] GetItemNum = { 0, 3, 6, 0, 7, 0, 16, 18, 20, 21, 22, 30, 31, 32, 40, 41, 37, 0 };
		/// <summary>
		/// ItemBox sizes BoxItemNum from the slot objects, so this count is the box's capacity.
		/// </summary>
		public const int ItemSlots = 8;

		// Room sprite children by room (all start hidden but "A", as GuiManager.ResetRoom sets them).
		static readonly string[] RoomChildren = {
			"B|C|D|E|F|G|H|I|J|K|L|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|A",
			"D|B|C|J|J (1)|J (2)|J (3)|K|K (1)|K (2)|K (3)|L|L (1)|L (2)|L (3)|M|M (1)|M (2)|M (3)|C (1)|D (1)|E|E (1)|F|F (1)|A",
			"B|C|D|E|F|J|K|L|M|O|A",
			"B|C|D|Pos|Pos2|ZZCoin|ZZCoin2|J|N|K|L|M|E|B (1)|C (1)|D (1)|E (1)|B (2)|C (2)|D (2)|E (2)|A|F",
			"B|C|A|D",
			"B|C|E|F|G|J|H|I|K|A",
			"B|C|D|E|B (1)|C (1)|D (1)|E (1)|B (2)|C (2)|D (2)|E (2)|A",
			"A",
			"B|C|A",
			"B|C|D|E|F|G|H|I|Q|L|M|N|O|P|J|K|R|A|0|1|2|3|4|5|6|7",
			"B|C|A",
			"B|C|0|3|4|5|A|1|2|6|7",
			"B|A",
			"B|C|D|F|G|E|A|Z0|ZZ1|ZZZ2|ZZZZ3",
			"B|F|G|H|I|J|D|E|C|A",
			"B|C|D|E|F|G|A",
			"B|A|Z3|ZZ2|ZZZ0|ZZZZ1|E",
			"B|F|G|A",
			"B|C|D|A",
			"A",
			"A",
			"B|C|D|E|F|A",
			"A|X0|XX1|XXX2|XXXX3|B",
			"A|Z0|ZZ1|ZZZ2|ZZZZ3|B",
			"B|C|A",
			"A",
			"G|H|B|C|D|E|F|A",
			"A",
			"A",
			"E|A",
			"A",
			"A|C",
			"A",
			"A",
			"A",
			"D|G (1)|B (2)|C (3)|H|I|J|A",
			"A",
			"A",
			"A",
			"B|C|D|G|E|F|H|A",
		};
		// Action buttons by room UI; "~" marks a button that starts hidden until a flag shows it. Room
		// 39's "L" and "R" are the balance's pans, wired to ChangeRoom.SetTenBin.
		static readonly string[] UIButtons = {
			"-1|-2|~17",
			"0|9",
			"-39|~14",
			"~18|~-6|~-25",
			"~-21|~20",
			"~-22",
			"",
			"",
			"~-31",
			"-7|-19",
			"~-18",
			"~-32",
			"",
			"~-16|-88|~-89|-26|-28|-30|-32",
			"-23|-24|-25|-26|-27|-28|~-30|-29",
			"-38|~-53",
			"-66|-68|-70|-72|~-74",
			"-3",
			"~-20",
			"-40",
			"-41",
			"-33|-34|-35|~-37",
			"~-64|-48|-50|-52|-54",
			"-51|-53|-55|-57|~-59",
			"",
			"",
			"59",
			"",
			"",
			"",
			"",
			"-8",
			"",
			"",
			"",
			"-46|-48|-50|-52|-55",
			"",
			"",
			"",
			"~-16|L|R",
		};

		/// <summary>
		/// The lists are emptied before the name is checked, so an unknown name also leaves them
		/// empty.
		/// </summary>
		public static void Build(string name)
		{
			Panels.Clear();
			Texts.Clear();
			if (name == "Game") Game();
			else if (name == "Inter") Inter();
			else if (name == "Title") Title();
			else throw new ArgumentException("no scene " + name);
		}

		/// <summary>
		/// A null parent leaves the object at the root. The active state is set after parenting.
		/// </summary>
		static GameObject Obj(string name, GameObject parent, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform);
			go.SetActive(active);
			return go;
		}

		static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

		/// <summary>
		/// Every image gets a placeholder Sprite, named "blank" unless a name is given.
		/// </summary>
		static GameObject Img(string name, GameObject parent, bool active = true, string sprite = "blank")
		{
			GameObject go = Obj(name, parent, active);
			Add<Image>(go).sprite = new Sprite(sprite);
			return go;
		}

		static Text Txt(string name, GameObject parent, bool active = true)
		{
			Text t = Add<Text>(Obj(name, parent, active));
			Texts.Add(t);
			return t;
		}

		/// <summary>
		/// Unlike Img, a panel starts hidden unless asked otherwise, and it is recorded for show.
		/// </summary>
		static GameObject Panel(string name, GameObject parent, bool active = false)
		{
			GameObject go = Img(name, parent, active);
			Panels.Add(go);
			return go;
		}

		/// <summary>
		/// Names run from prefix0 up: Sprites("item", 18) gives item0 to item17.
		/// </summary>
		static Sprite[] Sprites(string prefix, int n) { return Enumerable.Range(0, n).Select(i => new Sprite(prefix + i)).ToArray(); }
		static AudioClip[] Clips(string prefix, int n) { return Enumerable.Range(0, n).Select(i => new AudioClip(prefix + i)).ToArray(); }

		/// <summary>Sets a field by name, private ones too, as the scene file's serialized values do.</summary>
		static void Set(object target, string field, object value)
		{
			// Instance fields only, public or private. A name with no such field fails here, while
			// the scene is built.
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}

		static AudioSource Audio(GameObject go, AudioClip clip = null)
		{
			AudioSource a = Add<AudioSource>(go);
			a.clip = clip;
			return a;
		}

		static void Game()
		{
			GameObject canvas = Obj("Canvas", null);
			canvas.transform.position = Center;
			GameObject front = Obj("FrontCanvas", null);
			front.transform.position = Center;
			GameObject cameraObj = Obj("CanvasCamera", null);
			// The camera sits at z -10, in front of the canvases at z 0, centred on the same
			// point.
			cameraObj.transform.position = new Vector3(540, 960, -10);
			Camera camera = Add<Camera>(cameraObj);
			Img("BG", canvas);

			// Rooms 0-3 are the four walls, slid between with "R"/"L"; each room from 4 up is a close-up
			// of wall (room % 4), zoomed into with "Zoom", left with "Out", and swapped at once for the
			// wall's next close-up.
			GameObject roomRoot = Obj("RoomSprite", canvas);
			GameObject puzzleRoot = Obj("Puzzle", canvas);
			GameObject uiRoot = Obj("UIRoot", canvas);
			// Each room n gets an image "room"+n with its named children under RoomSprite, and a
			// UI object named n under UIRoot for its buttons.
			for (int n = 0; n < RoomChildren.Length; n++) {
				GameObject room = Img(n.ToString(), roomRoot, true, "room" + n);
				room.transform.position = Center;
				foreach (string child in RoomChildren[n].Split('|')) Img(child, room);
				GameObject ui = Obj(n.ToString(), uiRoot);
				if (n < 4) {
					// R goes to the next wall and L to the previous one, wrapping: for n = 0, R
					// leads to "1" and L to "3"; for n = 3, R leads to "0" and L to "2".
					Button(ui, ((n + 1) % 4).ToString(), "R");
					Button(ui, ((n + 3) % 4).ToString(), "L");
					// Every close-up of this wall gets a Zoom button. With 40 rooms, wall 1 gets
					// buttons 5, 9, 13 and so on up to 37.
					for (int k = n + 4; k < RoomChildren.Length; k += 4) Button(ui, k.ToString(), "Zoom");
				} else {
					// A close-up leads back to its wall: room 13 goes out to "1".
					Button(ui, (n % 4).ToString(), "Out");
					// The next close-up of the same wall, shown at once.
					if (n + 4 < RoomChildren.Length) Button(ui, (n + 4).ToString(), "Untagged");
				}
				// An extra button whose name already exists is reused and not duplicated. For room
				// 1, "0" is its L button and "9" its Zoom button, so both simply stay shown.
				foreach (string b in UIButtons[n].Split('|', StringSplitOptions.RemoveEmptyEntries)) {
					string name = b.TrimStart('~');
					// A new button is tagged Zoom only when its name is a non-negative number:
					// "17" is tagged Zoom, while "-1", "L" and "R" are tagged Untagged.
					GameObject button = ui.transform.Find(name) == null ? Button(ui, name, int.TryParse(name, out int r) && r >= 0 ? "Zoom" : "Untagged") : ui.transform.Find(name).gameObject;
					// The "~" mark only sets the starting state; a reused button is hidden the
					// same way.
					button.SetActive(!b.StartsWith("~"));
				}
			}
			GameObject effPos = Obj("EffPos", canvas);
			GameObject balance = Obj("39", effPos);
			Obj("0", balance).transform.position = new Vector3(100, 200, 0);
			Obj("0", balance).transform.position = new Vector3(300, 400, 0);
			GameObject nativePos = Obj("NativePos", canvas);
			// A tenth and nine tenths of 1080 across, both at height 1440.
			nativePos.transform.position = new Vector3(108, 1440, 0);
			GameObject nativeWide = Obj("NativeWide", canvas);
			nativeWide.transform.position = new Vector3(972, 1440, 0);
			GameObject hashi = Obj("Hashi", canvas);
			hashi.transform.position = new Vector3(1080, 960, 0);

			// TextUI starts hidden. The Story text inside it is in Texts, but show skips it until
			// TextUI is active.
			GameObject textUi = Obj("TextUI", canvas, false);
			Text story = Txt("Story", textUi);
			GameObject itemBoxRoot = Obj("ItemBoxSlots", canvas);
			// Each slot gets a hidden "ItemImage" child, the name ItemBox.SetSlotImage looks up.
			GameObject[] slots = Enumerable.Range(0, ItemSlots).Select(i => Img("Slot" + i, itemBoxRoot)).ToArray();
			foreach (GameObject slot in slots) Img("ItemImage", slot, false);
			GameObject itemBoxFull = Panel("ItemBoxFull", canvas);
			Text itemBoxFullText = Txt("ItemBoxFullText", itemBoxFull);
			GameObject quit = Panel("QuitPrompt", canvas);
			GameObject endImage = Img("EndImage", canvas, false);
			GameObject endImageBG = Img("EndImageBG", canvas, false);
			GameObject endPanel = Panel("EndPanel", canvas);
			GameObject rewardFailed = Panel("RewardFailed", canvas);
			GameObject hintPanel = Panel("HintPanel", canvas);
			GameObject[] hintPages = Enumerable.Range(0, 5).Select(i => Img("HintPage" + i, hintPanel)).ToArray();
			Text hintPage = Txt("HintPageText", hintPanel);
			GameObject hintNext = Img("Next", hintPanel);
			GameObject hintPre = Img("Pre", hintPanel);
			Text hintPanelText = Txt("HintPanelText", hintPanel);
			Text hintCount = Txt("HintCount", canvas);
			Text tapText = Txt("TapCount", canvas);
			Text timeText = Txt("Time", canvas);

			GameObject panels = Obj("Panels", canvas);
			// Ten panels: 1 to 7 hold the dial puzzles below, 8 the Kin buttons and 9 the Enpi
			// buttons.
			GameObject[] panel = Enumerable.Range(0, 10).Select(i => Panel("Panel" + i, panels)).ToArray();
			GameObject gachaRoot = Obj("GachaRoot", canvas, false);
			Add<Animator>(Obj("Gacha", gachaRoot));
			// The first PuzzleFals object starts shown and the second hidden.
			GameObject[] puzzleFals = { Obj("PuzzleFals0", canvas), Obj("PuzzleFals1", canvas, false) };

			GameObject effects = Obj("Effects", null);
			// The effect objects start inactive at the root, each with a ParticleSystem.
			GameObject[] effectPrefabs = Enumerable.Range(0, 3).Select(i => Obj("Eff" + i, null, false)).ToArray();
			foreach (GameObject e in effectPrefabs) Add<ParticleSystem>(e);

			// Each script gets its own root object, except ButtonScript, which goes on UIRoot
			// itself.
			GuiManager gui = Add<GuiManager>(Obj("GuiManager", null));
			ChangeRoom changeRoom = Add<ChangeRoom>(Obj("ChangeRoom", null));
			ItemBox itemBox = Add<ItemBox>(Obj("ItemBox", null));
			SoundScript sound = Add<SoundScript>(Obj("SoundScript", null));
			Audio(sound.gameObject);
			PuzzleScript puzzle = Add<PuzzleScript>(Obj("PuzzleScript", null));
			TextController text = Add<TextController>(Obj("TextController", null));
			HintScript hint = Add<HintScript>(Obj("HintScript", null));
			SetNativeAd nativeAd = Add<SetNativeAd>(Obj("SetNativeAd", null));
			AdfuriTest adfuriTest = Add<AdfuriTest>(Obj("AdfuriTest", null));
			UnityAds unityAds = Add<UnityAds>(Obj("UnityAds", null));
			EndPanelScript endPanelScript = Add<EndPanelScript>(Obj("EndPanelScript", null));
			ColorChange colorChange = Add<ColorChange>(Obj("ColorChange", null));
			Add<ButtonScript>(uiRoot);
			Add<ScreenshotScript>(Obj("ScreenshotScript", null));
			Add<SocialConnector.SocialCon>(Obj("SocialCon", null));
			// This source is GuiManager's BGMAudioSource, the one UnityAds.SetAdfuri mutes.
			AudioSource bgm = Audio(Obj("BGM", null), new AudioClip("bgm"));

			gui.OuitImageObj = quit;
			gui.UIRootObj = uiRoot;
			gui.TextUiObj = textUi;
			gui.CanvasObj = canvas;
			gui.RoomSpriteObj = roomRoot;
			gui.PuzzleObj = puzzleRoot;
			gui.LinkChangeRoom = changeRoom;
			gui.LinkColorChange = colorChange;
			gui.LinkItemBox = itemBox;
			gui.LinkSoundScript = sound;
			gui.LinkPuzzleScript = puzzle;
			gui.LinkTextController = text;
			gui.LinkEndPanelScript = endPanelScript;
			gui.LinkSetNativeAd = nativeAd;
			gui.EffPosObj = effPos;
			gui.ItemBoxFulObj = itemBoxFull;
			gui.CanvasCamera = camera;
			gui.FrontCanvasObj = front;
			gui.BGMAudioSource = bgm;
			gui.EndImageObj = endImage;
			gui.EndImageBGObj = endImageBG;
			gui.EndFalsObjA = Obj("EndFalsA", canvas);
			gui.EndFalsObjB = Obj("EndFalsB", canvas);
			gui.EndFalsObjC = Obj("EndFalsC", canvas);
			gui.EndReturnMenu = Obj("EndReturnMenu", endPanel);
			gui.ItemBoxFullObjText = itemBoxFullText;
			gui.TapText = tapText;
			gui.TimeText = timeText;
			gui.DebugObj = Obj("Debug", canvas);
			gui.BlackSplite = new Sprite("black");
			// The "BG" image made at the top of Game is found again here by its name under the
			// canvas.
			gui.BGImageObj = canvas.transform.Find("BG").gameObject;
			gui.HashiObj = hashi;
			gui.YokowakuObj = Img("Yokowaku", canvas);
			gui.YokowakuObj2 = Img("Yokowaku2", canvas);

			changeRoom.LinkGuiManager = gui;
			changeRoom.LinkTextController = text;
			changeRoom.LinkItemBox = itemBox;
			changeRoom.LinkSoundScript = sound;
			changeRoom.LinkHintScript = hint;
			changeRoom.CanvasCameraObj = cameraObj;
			changeRoom.PuzzleFalsObj = puzzleFals;

			// ItemBox.Start sizes ItemFlag from ItemSprite and BoxItemNum from ItemBoxObj, so
			// these must be set before it runs.
			itemBox.ItemBoxObj = slots;
			itemBox.GetItemNum = GetItemNum;
			// One sprite per item number: 18, the length of GetItemNum, so every number it indexes
			// has a flag and an image.
			itemBox.ItemSprite = Sprites("item", GetItemNum.Length);
			itemBox.AppleItemSprite = Sprites("milk", 5);

			// Sound clips se0 to se25.
			sound.AudioClipSound = Clips("se", 26);
			sound.Eff = effectPrefabs;
			sound.EffObj = effects;

			puzzle.LinkGuiManager = gui;
			puzzle.LinkItemBox = itemBox;
			puzzle.LinkChangeRoom = changeRoom;
			puzzle.LinkSoundScript = sound;
			puzzle.LinkSetNativeAd = nativeAd;
			puzzle.PuzzleObj = puzzleRoot;
			puzzle.PanelObj = panel;
			puzzle.GachaRootObj = gachaRoot;
			puzzle.GachaCoinObj = Obj("GachaCoin", gachaRoot, false);
			puzzle.GachaCoinIreruObjA = Obj("GachaCoinIreruA", gachaRoot);
			puzzle.GachaCoinIreruObjB = Obj("GachaCoinIreruB", gachaRoot, false);
			puzzle.Window100 = new Texture("Window100");
			puzzle.Window50 = new Texture("Window50");
			puzzle.GachaMat = new Material { name = "Gacha" };
			puzzle.GachaWindowMat = new Material { name = "GachaWindow" };
			// The dial puzzles: panel number, field prefix and dial count; every dial has ten faces.
			foreach ((int p, string prefix, int dials) in new[] { (1, "Rand", 3), (2, "Poke", 4), (3, "Fude", 6), (4, "Souji", 8), (5, "Keisan", 3), (6, "Curtain", 4), (7, "Hiraki", 3) }) {
				// For (2, "Poke", 4) this sets Poke to new int[4], PokeImage to images Poke0 to
				// Poke3 under Panel2, and PokeSpriteA to PokeSpriteD to ten sprites each.
				Set(puzzle, prefix, new int[dials]);
				Set(puzzle, prefix + "Image", Enumerable.Range(0, dials).Select(i => Img(prefix + i, panel[p])).ToArray());
				for (int i = 0; i < dials; i++) Set(puzzle, prefix + "Sprite" + (char)('A' + i), Sprites(prefix + (char)('A' + i), 10));
			}
			puzzle.KinButton = new int[4];
			// The Kin and Enpi buttons start hidden on panels 8 and 9, and EnpiSpriteA to
			// EnpiSpriteE get ten sprites each.
			puzzle.KinButtonObj = Enumerable.Range(0, 4).Select(i => Img("Kin" + i, panel[8], false)).ToArray();
			puzzle.EnpiButton = new int[5];
			puzzle.EnpiButtonObj = Enumerable.Range(0, 5).Select(i => Img("Enpi" + i, panel[9], false)).ToArray();
			for (int i = 0; i < 5; i++) Set(puzzle, "EnpiSprite" + (char)('A' + i), Sprites("Enpi" + (char)('A' + i), 10));

			// uiText is set by name with Set, which reaches private fields too.
			Set(text, "uiText", story);
			text.LinkGuiManager = gui;
			text.LinkSoundScript = sound;
			text.LinkChangeRoom = changeRoom;
			text.LinkHintScript = hint;
			text.EndSprite = Sprites("end", 2);
			text.EndImageObj = endImage.GetComponent<Image>();

			// Each level's hint has no more pages than its shortest text (Japanese or English).
			int[] hintPagesByLevel = { 3, 4, 3, 3, 4, 3, 3, 2, 4, 3, 3, 4, 3, 2, 5 };
			// Hint0 to Hint14 get their page sprites: level 14 gets hint14_0 to hint14_4.
			for (int i = 0; i < hintPagesByLevel.Length; i++) Set(hint, "Hint" + i, Sprites("hint" + i + "_", hintPagesByLevel[i]));
			hint.HintPanelObj = hintPages;
			hint.HintPanel = hintPanel;
			hint.LinkUnityAds = unityAds;
			hint.LinkChangeRoom = changeRoom;
			hint.LinkGuiManager = gui;
			hint.LinkTextController = text;
			hint.PageText = hintPage;
			hint.NextButton = hintNext;
			hint.PreButton = hintPre;
			hint.HintText = hintCount;
			hint.HintPanelTextObj = hintPanelText.gameObject;

			nativeAd.LinkGuiManager = gui;
			nativeAd.LinkChangeRoom = changeRoom;

			adfuriTest.LinkHintScript = hint;
			adfuriTest.LinkUnityAds = unityAds;
			adfuriTest.LinkGuiManager = gui;
			adfuriTest.LinkChangeRoom = changeRoom;
			adfuriTest.LinkSetNativeAd = nativeAd;

			unityAds.RewardFailedObj = rewardFailed;
			unityAds.LinkGuiManager = gui;
			unityAds.LinkAdfuriTest = adfuriTest;

			endPanelScript.EndPanelObj = endPanel;
		}

		/// <summary>A room button: a transparent "Waku" frame named by the room or action it leads to.</summary>
		static GameObject Button(GameObject ui, string name, string tag)
		{
			// Every button shares the "Waku" sprite. Its tag holds its kind (R, L, Zoom, Out or
			// Untagged), and its name holds the room or action it leads to.
			GameObject b = Img(name, ui, true, "Waku");
			b.tag = tag;
			return b;
		}

		/// <summary>
		/// Only InterScript, with an AudioSource and a single clip.
		/// </summary>
		static void Inter()
		{
			InterScript inter = Add<InterScript>(Obj("InterScript", null));
			Audio(inter.gameObject);
			inter.AudioClipSound = Clips("inter", 1);
		}

		static void Title()
		{
			GameObject canvas = Obj("Canvas", null);
			TitleScript title = Add<TitleScript>(Obj("TitleScript", null));
			Audio(title.gameObject);
			title.AudioClipSound = Clips("title", 1);
			// Both are built as active panels, so show lists them from the start.
			GameObject startMenu = Panel("StartMenu", canvas, true);
			GameObject root = Panel("HowToRoot", canvas, true);
			HowToScript howTo = Add<HowToScript>(Obj("HowToScript", null));
			howTo.LinkTitleScript = title;
			howTo.HowToRootObj = root;
			howTo.StartMenuObj = startMenu;
			howTo.HowToObj = new GameObject[0];
			howTo.BGImageObj = new[] { Img("BG0", root), Img("BG1", root, false) };
			howTo.YubiImageRoot = Obj("Yubi", root);
			howTo.YubiImage = new[] { Img("Yubi0", howTo.YubiImageRoot), Img("Yubi1", howTo.YubiImageRoot, false) };
			howTo.YubiImageRoot1 = Obj("Yubi1Root", root);
			howTo.YubiImage1 = new[] { Img("Yubi0", howTo.YubiImageRoot1), Img("Yubi1", howTo.YubiImageRoot1, false) };
			howTo.HowToText = new[] { Txt("HowToText0", root), Txt("HowToText1", root) };
			howTo.HowToTextJ = new[] { "部屋をタップして\n調べよう。", "アイテムを選んで\n使いたい所をタップ。" };
			howTo.HowToTextE = new[] { "Tap the room\nto look around.", "Pick an item and\ntap where to use it." };
			howTo.PageText = Txt("PageText", root);
			howTo.LeftButtonObj = Img("Left", root);
			howTo.RightButtonObj = Img("Right", root);
			// Four finger positions along y = -200 at x -300, -100, 100 and 300. The three key
			// positions below are at x -200, 0 and 200 along y = 300.
			howTo.YubiPos = Enumerable.Range(0, 4).Select(i => Anchored("YubiPos" + i, root, new Vector2(-300 + 200 * i, -200))).ToArray();
			howTo.KeyImageObj = Img("Key", root);
			howTo.KeyPos = Enumerable.Range(0, 3).Select(i => Anchored("KeyPos" + i, root, new Vector2(-200 + 200 * i, 300))).ToArray();
			howTo.UseItemImageObj = Img("UseItem", root, false);
			howTo.UseDoorObj = Img("UseDoor", root, false);
		}

		static RectTransform Anchored(string name, GameObject parent, Vector2 pos)
		{
			RectTransform t = (RectTransform)Obj(name, parent).transform;
			// The position is relative to the parent's anchor, not in world space.
			t.anchoredPosition = pos;
			return t;
		}
	}
}
