// The engine's part: builds one scene from the game's scripts, as a scene file would, starts it, then
// taps buttons, runs frames and prints the screen as stdin asks.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Build sets these once. Of them, Build itself reads back only hud, which Character and Icon
	/// copy into every script they make.
	/// </summary>
	public static fc_mainloop mainloop;
	public static fc_ui hud;
	public static fc_ui_menu_main menu;
	public static fc_ui_icon_prefab crossbow, cannon, fortwall, attackboost, supercharges, skin;

	// a blank object goes under its parent by the start of its field name
	static readonly (string prefix, string parent)[] parents =
	{
		("waveString", "waveStringRootGameObject"), ("goldString", "inGameHud"), ("scoreString", "inGameHud"),
		("inGameWeaponSlotP1", "inGameWeaponSlotsP1"), ("inGameWeaponSlotP2", "inGameWeaponSlotsP2"),
		("hudPowerupSplash", "hudPowerupSplashSpriteGO"), ("oneshot", "oneshotBaseGO"), ("totalGold", "storeBackgrond"),
		("weaponDroppedInP1", "weaponDropP1GO"), ("weaponSelectInP1", "weaponDropP1GO"),
		("weaponDroppedInP2", "weaponDropP2GO"), ("weaponSelectInP2", "weaponDropP2GO"),
		("storeItemDesc", "storeItemDescGO"), ("super", "storeItemSuperGO"), ("ammo", "storeItemAmmoGO"),
		("powerup", "storeItemPowerupGO"), ("characterItemDesc", "characterItemDescGO"),
		("goldTitle", "storeGoldGO"), ("goldPurchase", "storeGoldGO"), ("so", "stageOverGO"), ("result", "stageOverGO"),
		("page03", "page03MainGO"), ("page05Option", "page05OptionsGO"),
	};

	public static void Build()
	{
		GameObject main = new GameObject("MainLoop");
		main.tag = "MainLoop";
		mainloop = main.AddComponent<fc_mainloop>();
		main.AddComponent<fc_statTracker>();
		main.AddComponent<fc_oneshotmanager>();
		// One AudioSource per uiSound value, in the enum's order, so the array has exactly as many
		// entries as there are sounds.
		mainloop.uiSounds = Enum.GetValues(typeof(uiSound)).Cast<uiSound>().Select(s => main.AddComponent<AudioSource>()).ToArray();
		Camera camera = new GameObject("Camera Main").AddComponent<Camera>();
		camera.pixelWidth = 960;
		camera.pixelHeight = 640;
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<fc_audioMusic>();
		hud = new GameObject("HUD").AddComponent<fc_ui>();
		menu = new GameObject("Menu").AddComponent<fc_ui_menu_main>();
		menu.gameCamera = camera;
		// these only hold scripts: nothing of theirs is drawn
		foreach (GameObject holder in new[] { main, camera.gameObject, music, hud.gameObject, menu.gameObject })
			holder.renderer.enabled = false;
		// Player1 gets characterNumber 1 and Player2 gets 2. BuySkinItem and SwapSkin use that
		// number to pick which player equips a skin and which one is the other player.
		mainloop.character1 = Character("Player1", 1);
		mainloop.character2 = Character("Player2", 2);
		hud.characterItemDescPlayerGO = new GameObject("characterItemDescPlayerGO");
		hud.characterItemDescPlayerGO.AddComponent<fc_character_ui>();

		// Four store tabs. UpdateListView shows list n when activeTab is n.
		hud.scrollList01 = List("scrollList01");
		hud.scrollList02 = List("scrollList02");
		hud.scrollList03 = List("scrollList03");
		hud.scrollList04 = List("scrollList04");
		// Each icon is parented under its list and added to it as a UIListItem, so the list's
		// GetItem finds the fc_ui_icon_prefab on the same object.
		crossbow = Icon(hud.scrollList01, "crossbow", "Crossbow", "Fast bolts for player 1.");
		crossbow.maxLevel = 3;
		// levelCost needs at least maxLevel entries, because StoreItemDescription_On indexes it by
		// the owned level count, from 0 to maxLevel minus 1.
		crossbow.levelCost = new[] { 100, 200, 400 };
		cannon = Icon(hud.scrollList01, "cannon", "Cannon", "Heavy shots for player 2.");
		cannon.maxLevel = 2;
		cannon.levelCost = new[] { 300, 600 };
		// Only the cannon sells ammo. Its first purchase stocks CeilToInt(20 / 2) = 10 rounds, and
		// each ammo buy adds 5 for 50 gold, up to 20.
		cannon.ammoMaxCount = 20;
		cannon.ammoOneAmount = 5;
		cannon.ammoOneCost = 50;
		fortwall = Icon(hud.scrollList02, "fortwall", "Fort Wall", "Thicker walls.");
		fortwall.maxLevel = 2;
		fortwall.levelCost = new[] { 150, 300 };
		// turnOffEquipButtons makes BuyCurrentItem book the fort wall's spending under
		// totalSpent_powerups instead of totalSpent_weapons.
		fortwall.turnOffEquipButtons = true;
		// Attackboost holds up to 10 and sells 1 for 50 or 3 for 120. Supercharges holds up to 5
		// and sells 1 for 100 or 3 for 250.
		attackboost = Quantity(hud.scrollList02, "attackboost", "Attack Boost", 10, 50, 3, 120);
		supercharges = Quantity(hud.scrollList03, "supercharges", "Super Charges", 5, 100, 3, 250);
		skin = Icon(hud.scrollList04, "skin_ninja", "Ninja", "A new look.");
		// A skin is bought once for oneCost, then equipped per player through
		// StoreItemCharacterEquipP1 or StoreItemCharacterEquipP2.
		skin.isSkin = true;
		skin.skin = (skinType)1;
		skin.oneCost = 500;
		// EquipWeaponMainButton finds the owner by reference in these lists, so the crossbow goes
		// to player 1's slots and the cannon to player 2's.
		hud.player1WeaponList = new[] { crossbow };
		hud.player2WeaponList = new[] { cannon };
		hud.defautWeaponPlayer1 = crossbow;
		hud.defautWeaponPlayer2 = cannon;

		// Runs after all explicit assignments, because Blanks only fills fields that are still
		// null.
		Blanks(hud);
		Blanks(menu);
		// Blanks leaves plain GameObjects inactive, so the UI manager is switched on here. The
		// wallet callbacks later turn it off and on.
		hud.UIManagerGO.active = true;
		// These fields are typed GameObject, so Blanks gave them bare objects, and any SpriteText
		// or UIButton on them has to be added by hand.
		hud.goldStringGameObject.AddComponent<SpriteText>();
		hud.scoreStringGameObject.AddComponent<SpriteText>();
		hud.waveStringGameObject.AddComponent<SpriteText>();
		hud.waveStringExclGameObject.AddComponent<UIButton>();
	}

	/// <summary>
	/// characterID is the lowered name: Player2 gives player2, which fc_character's Awake turns
	/// into the save key player2_skin.
	/// </summary>
	static GameObject Character(string name, int number)
	{
		GameObject go = new GameObject(name);
		fc_character character = go.AddComponent<fc_character>();
		character.characterNumber = number;
		character.characterID = name.ToLower();
		character.uiScript = hud;
		return go;
	}

	static UIScrollList List(string name)
	{
		return new GameObject(name).AddComponent<UIScrollList>();
	}

	/// <summary>
	/// The icon object sits under its list's transform and also registers as a list item. Its
	/// uiScript is always the shared hud.
	/// </summary>
	static fc_ui_icon_prefab Icon(UIScrollList list, string id, string title, string description)
	{
		GameObject go = new GameObject(id);
		go.transform.parent = list.transform;
		list.AddItem(go.AddComponent<UIListItem>());
		fc_ui_icon_prefab icon = go.AddComponent<fc_ui_icon_prefab>();
		icon.uiScript = hud;
		icon.itemID = id;
		icon.title = title;
		icon.description = description;
		return icon;
	}

	/// <summary>
	/// Builds a plain icon, then fills the single and package fields that
	/// StoreItemQuantityDescription_On and the BuyQuantityItem methods read.
	/// </summary>
	static fc_ui_icon_prefab Quantity(UIScrollList list, string id, string title, int maxCount, int oneCost, int packageQuantity, int packageCost)
	{
		fc_ui_icon_prefab icon = Icon(list, id, title, "Stock up.");
		icon.maxCount = maxCount;
		icon.oneDesc = "Buy one";
		icon.oneCost = oneCost;
		icon.packageDesc = "Buy " + packageQuantity;
		icon.packageQuantity = packageQuantity;
		icon.packageCost = packageCost;
		return icon;
	}

	// Every public object reference the scene left empty gets a blank object of its own, hidden
	// until the scripts show it; placements stay on so that their offsets show.
	static void Blanks(MonoBehaviour script)
	{
		// Takes public fields only, and keeps those whose value is null and whose type is
		// GameObject or any Component subtype. Fields already set, strings and numbers are left
		// alone.
		var fields = script.GetType().GetFields().Where(f => f.GetValue(script) == null && (f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))).ToList();
		foreach (var field in fields)
		{
			GameObject go = new GameObject(field.Name);
			go.active = field.FieldType == typeof(EZScreenPlacement);
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(script, go);
				continue;
			}
			// A Component field gets an object named after the field that carries exactly the
			// field's component type.
			Component component = go.AddComponent(field.FieldType);
			field.SetValue(script, component);
			// A sprite control also gets an Animation and uses its own field name as its clip
			// name.
			if (component is fc_ui_sprite_control sprite)
			{
				go.AddComponent<Animation>();
				sprite.spriteClip = field.Name;
			}
		}
		// A second pass, so that every blank, parents included, exists before any reparenting.
		foreach (var field in fields)
		{
			// The first matching prefix wins, and the parent name must be a public field on the
			// same script. The name check keeps a parent from going under itself:
			// waveStringRootGameObject starts with waveString but is that entry's parent. With no
			// match, FirstOrDefault returns the default tuple, whose parent is null.
			var parent = parents.FirstOrDefault(p => field.Name.StartsWith(p.prefix) && field.Name != p.parent).parent;
			if (parent != null)
				Object(field.GetValue(script)).transform.parent = Object(script.GetType().GetField(parent).GetValue(script)).transform;
		}
	}

	/// <summary>
	/// Accepts either a GameObject or a Component and returns the object behind it.
	/// </summary>
	static GameObject Object(object reference)
	{
		return reference as GameObject ?? ((Component)reference).gameObject;
	}

	/// runs one line: OBJECT METHOD [ARGS], wait SECONDS, or screen
	public static void Do(string line)
	{
		// Splits on any whitespace and drops empty pieces, so blank lines do nothing and extra
		// spaces are ignored.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "wait")
		{
			// Seconds are parsed with the invariant culture, so 0.5 means half a second on any
			// machine.
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		if (words[0] == "screen")
		{
			Screen();
			return;
		}
		// Lines with no method name, and lines naming the payment callbacks or Buy_Gold, are
		// printed back as refused instead of being run.
		if (words.Length < 2 || words[1].StartsWith("myRequest") || words[1] == "outPutRequestSuccess" || words[1] == "Buy_Gold")
		{
			Console.WriteLine("refused: " + line);
			return;
		}
		// The object is looked up by name, such as HUD, Menu, MainLoop or Player1.
		GameObject go = GameObject.Find(words[0]);
		var args = words.Skip(2).ToArray();
		// Among the object's MonoBehaviours, takes the first with a public method of this name and
		// exactly as many parameters as words follow it. Overloads with other counts are passed
		// over.
		var target = go?.components.OfType<MonoBehaviour>().Select(c => (c, m: c.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == args.Length))).FirstOrDefault(t => t.m != null);
		if (target?.m == null)
		{
			Console.WriteLine("nothing to tap: " + line);
			return;
		}
		var parameters = target.Value.m.GetParameters();
		// Each word is converted to the type of the parameter at the same position.
		object[] values = args.Select((a, i) => Parse(a, parameters[i].ParameterType)).ToArray();
		// A method that returns IEnumerator is started as a coroutine on the component that owns
		// it; "HUD SuperUI_Update FLASHOUT" blinks the super button this way. Any other return
		// value is dropped.
		if (target.Value.m.Invoke(target.Value.c, values) is IEnumerator routine)
			target.Value.c.StartCoroutine_Auto(routine);
	}

	/// <summary>
	/// Enums parse by name, as with FLASHOUT. Everything else goes through Convert.ChangeType with
	/// the invariant culture, so 1.5 reads the same everywhere.
	/// </summary>
	static object Parse(string text, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse(type, text);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// prints each active object that shows, with its text, colour and placement
	static void Screen()
	{
		Console.WriteLine("-- screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s");
		// Prints in Host.objects order. The holders switched off in Build never appear.
		foreach (GameObject go in Host.objects.Where(o => o.active && o.renderer.enabled))
		{
			string shown = go.name;
			// Text is added, in quotes, only when it is non-empty. A button's colour is added only
			// when it is not plain white (1, 1, 1).
			if (go.GetComponent(typeof(SpriteText)) is SpriteText text && text.Text != "")
				shown += " \"" + text.Text + "\"";
			if (go.GetComponent(typeof(UIButton)) is UIButton button && !button.color.Equals(new Color(1, 1, 1)))
				shown += " " + button.color;
			if (go.GetComponent(typeof(EZScreenPlacement)) is EZScreenPlacement placement)
				shown += " at " + placement.screenPos;
			Console.WriteLine(shown);
		}
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// An optional first argument names saved prefs to load before Build, so the run starts
		// from that save.
		if (args.Length > 0)
			PlayerPrefs.Load(args[0]);
		Scene.Build();
		Host.StartScene();
		string line;
		// One command per line until input ends, after which the prefs are saved.
		while ((line = Console.ReadLine()) != null)
			Scene.Do(line);
		PlayerPrefs.Save();
	}
}
