// Does the engine's part for the scripts of src/: builds a level as its scene would, then plays it
// from typed commands (click NAME, wait SECONDS, set KEY VALUE), one line of state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each level by hand. The scripts' fields are set to named objects made here, so commands
/// and tests can reach those objects by name through GameObject.Find.
/// </summary>
public static class Levels
{
	/// <summary>
	/// The GameObject constructor puts the object into the static scene at once. With a parent, the
	/// object only counts as active through activeInHierarchy while that parent is active too. So
	/// an object made inactive hides its children from Find and from the frame loop.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// min and max give the item-level range that the tests check equipped items against.
	/// </summary>
	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, int min, int max) =>
		new InvBaseItem { id = id, name = name, slot = slot, minItemLevel = min, maxItemLevel = max };

	// Builds the level of that name or number; false for one that is not here.
	public static bool Build(string level)
	{
		// Application.LoadLevel(int) turns the index into a string, so LoadLevel(0) arrives here
		// as "0". Build only adds objects and never clears the scene; callers empty it through
		// Application.LoadLevel first.
		if (level == "0") Menu();
		else if (level == "1" || level == "LoadingScene") Play();
		else if (level == "Equipment") Equipment();
		else return false;
		return true;
	}

	static void Menu()
	{
		MainMenuController m = Make("mainMenu").AddComponent<MainMenuController>();
		m.mainMenuPanel = Make("mainMenuPanel");
		// Made inactive, so its back button cannot be found until the panel is shown.
		m.creditsScreenPanel = Make("creditsScreenPanel", null, false);
		m.creditsScreenButton = Make("creditsScreenButton", m.mainMenuPanel);
		m.soundOnButton = Make("soundOnButton", m.mainMenuPanel);
		m.soundOffButton = Make("soundOffButton", m.mainMenuPanel);
		m.faceBookLikeButton = Make("faceBookLikeButton", m.mainMenuPanel);
		m.playStoreLikeButton = Make("playStoreLikeButton", m.mainMenuPanel);
		m.playFreeKillZombies = Make("playFreeKillZombies", m.mainMenuPanel);
		m.BackToMainMenuFromCreditsButton = Make("BackToMainMenuFromCreditsButton", m.creditsScreenPanel);
		// This is the only UILabel in the menu level, so the test can read it with Find<UILabel>.
		m.highScoreLabel = Make("highScoreLabel", m.mainMenuPanel).AddComponent<UILabel>();
		m.audiolisten = Make("audiolisten");
		showAtStartupScript s = Make("showAtStartup", m.mainMenuPanel).AddComponent<showAtStartupScript>();
		s.checkButton = Make("checkButton", m.mainMenuPanel);
		// The background is a child of the check button, so hiding the button hides it too.
		s.checkButtonBackground = Make("checkButtonBackground", s.checkButton);
	}

	static void Play()
	{
		playController p = Make("playController").AddComponent<playController>();
		p.gamePlayPanel = Make("gamePlayPanel");
		p.pausePanel = Make("pausePanel");
		p.missionStatsPanel = Make("missionStatsPanel");
		p.losePanelFreeMode = Make("losePanelFreeMode");
		p.pauseButton = Make("pauseButton", p.gamePlayPanel);
		p.resumeButton = Make("resumeButton", p.pausePanel);
		p.MainMenuButton = Make("MainMenuButton", p.pausePanel);
		p.restartButton1 = Make("restartButton1", p.losePanelFreeMode);
		p.mainMenuButton3 = Make("mainMenuButton3", p.losePanelFreeMode);
		// Starts inactive; the test expects it to be active after the first frame.
		p.freeModeSpawner = Make("freeModeSpawner", null, false);

		GameObject zombie = Make("zombie");
		// The Renderer is added before randomTextures so it is already present when AddComponent
		// runs randomTextures' Awake.
		zombie.AddComponent<Renderer>();
		randomTextures r = zombie.AddComponent<randomTextures>();
		r.zombieForTexture = zombie;
		// Blank placeholders for the zombies' art.
		r.textures = new[] { new Texture2D { name = "zombieSkinA" }, new Texture2D { name = "zombieSkinB" } };

		missileBlasted l = Make("missileLauncher").AddComponent<missileBlasted>();
		// All five missiles start inactive; the test expects them to switch on one after another.
		l.misile1 = Make("missile1", null, false);
		l.misile2 = Make("missile2", null, false);
		l.misile3 = Make("missile3", null, false);
		l.misile4 = Make("missile4", null, false);
		l.misile5 = Make("missile5", null, false);

		GameObject fallen = Make("fallenBody");
		// Height 80 gives positionReset a fallen object; the test expects y to be 87.14 after the
		// first frame.
		fallen.transform.position = new Vector3(3, 80, 5);
		fallen.AddComponent<positionReset>();
		// Under the gameplay panel, so that it sleeps while the pause or lose panel holds time still.
		Make("resumrTime", p.gamePlayPanel).AddComponent<resumrTime>();
	}

	static void Equipment()
	{
		// AddComponent runs Awake, which registers the database in InvDatabase.list. The items
		// added afterwards are still found through that same reference.
		InvDatabase db = Make("itemDatabase").AddComponent<InvDatabase>();
		db.items.Add(Item(1, "Sword", InvBaseItem.Slot.Weapon, 1, 5));
		db.items.Add(Item(2, "Axe", InvBaseItem.Slot.Weapon, 3, 8));
		db.items.Add(Item(3, "Buckler", InvBaseItem.Slot.Shield, 1, 4));
		db.items.Add(Item(4, "Chainmail", InvBaseItem.Slot.Body, 2, 6));

		GameObject character = Make("character");
		InvEquipment eq = character.AddComponent<InvEquipment>();
		// Ids 1 and 3 are the Sword and the Buckler, one item for each of two slots.
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 3 };
		Make("equipRandomItemButton").AddComponent<EquipRandomItem>().equipment = eq;
		// Makes one slot per enum value, in enum order, such as WeaponSlot with a WeaponLabel
		// child. The label is needed because Update writes its text every frame.
		foreach (InvBaseItem.Slot slot in Enum.GetValues<InvBaseItem.Slot>())
		{
			UIEquipmentSlot s = Make(slot + "Slot").AddComponent<UIEquipmentSlot>();
			s.equipment = eq;
			s.slot = slot;
			s.label = Make(slot + "Label", s.gameObject).AddComponent<UILabel>();
		}
	}
}

static class Program
{
	static int Main(string[] args)
	{
		// Makes "wait 0.5" parse with a dot and makes timeScale print with a dot, whatever the
		// machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string level = args.Length > 0 ? args[0] : "0", line;
		if (!Levels.Build(level))
		{
			Console.WriteLine("no level " + level + "; levels: 0, 1, LoadingScene, Equipment");
			return 1;
		}
		bool started = false;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so extra spaces do no harm; a blank line gives the
			// command "" and is reported as unknown.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = w.Length > 0 ? w[0] : "";
			// The scripts start on the level's first frame, which a click needs before it.
			if (command == "click" && !started) { Engine.Play(0); started = true; }
			// Find returns only active objects, so clicking a hidden button prints "no active
			// object".
			GameObject target = command == "click" && w.Length == 2 ? GameObject.Find(w[1]) : null;
			float seconds;
			int value;
			if (target != null) target.SendMessage("OnClick");
			else if (command == "click" && w.Length == 2) { Console.WriteLine("no active object " + w[1]); continue; }
			else if (command == "wait" && w.Length == 2 && float.TryParse(w[1], out seconds)) Engine.Play(seconds);
			else if (command == "set" && w.Length == 3 && int.TryParse(w[2], out value)) PlayerPrefs.SetInt(w[1], value);
			else { Console.WriteLine("unknown command: " + line + " (click NAME, wait SECONDS, set KEY VALUE)"); continue; }
			// Every accepted command ends with one frame, so scripts can start and update after a
			// click or set before the state is printed.
			Engine.Play(0);
			started = true;
			// LoadLevel has already destroyed the old objects and recorded the name; the host
			// builds the new level itself.
			if (Application.requestedLevel != null)
			{
				// A loaded level plays its first frame too, so that the line shows it started.
				Levels.Build(level = Application.requestedLevel);
				// Cleared so the next command does not build the level a second time.
				Application.requestedLevel = null;
				Engine.Play(0);
			}
			// Prints active objects in scene order, then each active label with its text in
			// quotes.
			Console.WriteLine("level " + level + " | timeScale " + Time.timeScale
				+ " | active: " + string.Join(" ", Object.FindObjectsOfType<GameObject>().Select(go => go.name))
				+ " | labels: " + string.Join(" ", Object.FindObjectsOfType<UILabel>().Select(l => l.gameObject.name + "=\"" + l.text + "\"")));
		}
		return 0;
	}
}
