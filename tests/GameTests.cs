/*
 * Tests that drive the game scripts through the stub engine. The constructor resets every piece of
 * static state. Load builds a level the way the example host does and plays its first frame. Each
 * test then clicks objects by name and plays frames, and asserts on PlayerPrefs, the active
 * panels, Time.timeScale, the requested level or the equipment. Because that state is shared, the
 * tests cannot run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// LoadLevel(0) destroys every object a previous test left behind. It also sets requestedLevel,
	/// which is therefore cleared next.
	/// </summary>
	public GameTests()
	{
		Application.LoadLevel(0);
		Application.requestedLevel = null;
		Application.openedURL = null;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		// Destroyed databases would otherwise stay in the static list, and FindByID would still
		// search them.
		InvDatabase.list.Clear();
		UIItemSlot.draggedItem = null;
	}

	// Builds a level as the example does and plays its first frame.
	static void Load(string level)
	{
		// Empties the scene first and clears the request, so only a request made later by a script
		// is seen.
		Application.LoadLevel(level);
		Application.requestedLevel = null;
		Levels.Build(level);
		Engine.Play(0);
	}

	/// <summary>
	/// Returns the first active match and throws if there is none.
	/// </summary>
	static T Find<T>() where T : Object { return Object.FindObjectsOfType<T>()[0]; }
	static bool Active(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Throws when the object is absent or inactive, which fails the test at that click.
	/// </summary>
	static void Click(string name) { GameObject.Find(name).SendMessage("OnClick"); }

	static string[] Panels()
	{
		// Returns the active panels in a fixed order, so asserts compare both membership and
		// order.
		return new[] { "gamePlayPanel", "pausePanel", "missionStatsPanel", "losePanelFreeMode" }.Where(Active).ToArray();
	}

	[Fact]
	public void MainMenuStartSetsDefaultsAndShowsScore()
	{
		PlayerPrefs.SetInt("HighestScore", 10);
		Load("0");
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "ShowAtStartUp", "PresentLevel", "SoundOn", "PlayMode" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("150", Find<UILabel>().text);
		Assert.True(Active("soundOnButton"));
		Assert.False(Active("soundOffButton"));

		PlayerPrefs.SetInt("SoundOn", 0);
		// PlayerPrefs survive LoadLevel, so the rebuilt menu sees SoundOn 0.
		Load("0");
		Assert.False(Active("soundOnButton"));
		Assert.True(Active("soundOffButton"));
	}

	[Fact]
	public void SoundButtonsTurnSoundOffAndOn()
	{
		Load("0");
		Click("soundOnButton");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		Assert.False(Active("audiolisten") || Active("soundOnButton"));
		Assert.True(Active("soundOffButton"));

		Click("soundOffButton");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Active("audiolisten") && Active("soundOnButton"));
		Assert.False(Active("soundOffButton"));
	}

	[Fact]
	public void MenuLinksOpenPagesAndPlay()
	{
		Load("0");
		Click("playStoreLikeButton");
		Assert.Equal("https://play.google.com/store/apps/developer?id=SampleDeveloper", Application.openedURL);
		Click("faceBookLikeButton");
		Assert.Equal("https://www.facebook.com/SampleDeveloper", Application.openedURL);
		Click("creditsScreenButton");
		Assert.True(Active("creditsScreenPanel"));
		Assert.False(Active("mainMenuPanel"));
		Click("BackToMainMenuFromCreditsButton");
		Assert.False(Active("creditsScreenPanel"));
		Assert.True(Active("mainMenuPanel"));

		// Reset to 0 first, so the test shows the click itself writes 1.
		PlayerPrefs.SetInt("PlayMode", 0);
		Click("playFreeKillZombies");
		Assert.Equal(1, PlayerPrefs.GetInt("PlayMode"));
		Assert.Equal("LoadingScene", Application.requestedLevel);
	}

	[Fact]
	public void ShowAtStartupTickFollowsTheFlag()
	{
		PlayerPrefs.SetInt("PresentLevel", 1); // not the first run, so the stored 0 stays
		Load("0");
		Assert.False(Active("checkButtonBackground"));
		Click("checkButton");
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAtStartUp"));
		Assert.True(Active("checkButtonBackground"));
		Click("checkButton");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAtStartUp"));
		Assert.False(Active("checkButtonBackground"));
	}

	[Fact]
	public void PlaySceneStartsPausesAndLeaves()
	{
		PlayerPrefs.SetInt("lose", 2);
		// Both values are set before loading, to show that the play level's start resets them.
		Time.timeScale = 0;
		Load("1");
		Assert.Equal(new[] { "gamePlayPanel" }, Panels());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(Active("freeModeSpawner"));
		Assert.Equal(0, PlayerPrefs.GetInt("lose"));

		Click("pauseButton");
		// 150 frames while paused; the test expects nothing in them to undo the pause.
		Engine.Play(3);
		Assert.Equal(new[] { "pausePanel" }, Panels());
		Assert.Equal(0, Time.timeScale);
		Click("resumeButton");
		Assert.Equal(new[] { "gamePlayPanel" }, Panels());
		Assert.Equal(1, Time.timeScale);

		Click("pauseButton");
		// Leaving from the pause panel is expected to restore timeScale to 1.
		Click("MainMenuButton");
		Assert.Equal("0", Application.requestedLevel);
		Assert.Equal(1, Time.timeScale);

		// Each pair holds a button on the lose panel and the level it should request.
		foreach (string[] button in new[] { new[] { "restartButton1", "1" }, new[] { "mainMenuButton3", "0" } })
		{
			Load("1");
			PlayerPrefs.SetInt("lose", 2);
			// One frame lets the lose flag show the lose panel, whose buttons cannot be found
			// until then.
			Engine.Play(0);
			Click(button[0]);
			Assert.Equal(button[1], Application.requestedLevel);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void LosingShowsTheLosePanelOnce()
	{
		Load("1");
		PlayerPrefs.SetInt("lose", 2);
		Engine.Play(0);
		Assert.Equal(new[] { "losePanelFreeMode" }, Panels());
		Assert.Equal(0, Time.timeScale);

		// After time is restarted, another frame must not show the lose panel again or stop time
		// again.
		Time.timeScale = 1;
		Engine.Play(0);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ResumrTimeRestoresTimeScaleAfterTwoScaledSeconds()
	{
		// At timeScale 0.5 each frame adds 0.01 scaled seconds. 195 frames reach 1.95, which is
		// still under two; 10 more reach 2.05, past two.
		new GameObject("slowMotion").AddComponent<resumrTime>();
		Time.timeScale = 0.5f;
		Engine.Play(3.9f);
		Assert.Equal(0.5f, Time.timeScale);
		Engine.Play(0.2f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissilesLaunchInTurnAndTheLauncherOutlivesThem()
	{
		Load("1");
		missileBlasted launcher = Find<missileBlasted>();
		GameObject[] m = { launcher.misile1, launcher.misile2, launcher.misile3, launcher.misile4, launcher.misile5 };
		for (int i = 1; i < 5; i++)
		{
			Assert.True(m[i - 1].activeSelf);
			// 37 frames keep the next missile off, and the 38th turns it on.
			Engine.Play(0.74f);
			Assert.False(m[i].activeSelf);
			Engine.Play(0.02f);
			Assert.True(m[i].activeSelf);
		}
		// The launcher is expected to last while any missile remains, and to be destroyed within
		// one frame of the last one going.
		for (int i = 0; i < 4; i++) Object.Destroy(m[i]);
		Engine.Play(3);
		Assert.True(launcher);
		Object.Destroy(m[4]);
		Engine.Play(0);
		Assert.False(launcher);
	}

	[Fact]
	public void ZombiesWearRandomTexturesAndPassThemOn()
	{
		HashSet<string> worn = new HashSet<string>();
		for (int i = 0; i < 40; i++)
		{
			// Forty fresh loads collect the textures worn; the test expects both names.
			Load("1");
			worn.Add(GameObject.Find("zombie").renderer.material.mainTexture.name);
		}
		randomTextures zombie = Find<randomTextures>();
		Assert.Equal(zombie.textures.Select(t => t.name).ToHashSet(), worn);

		GameObject dead = new GameObject("dead");
		dead.AddComponent<Renderer>();
		// Call passes dead as the single argument only because the method takes a parameter.
		zombie.gameObject.SendMessage("setTextureOfDeadZombie", dead);
		Assert.Same(zombie.thiszombieColor, dead.renderer.material.mainTexture);
	}

	[Fact]
	public void PositionResetLiftsOnlyFallenObjects()
	{
		Load("1");
		Transform body = GameObject.Find("fallenBody").transform;
		Assert.Equal(new Vector3(3, 87.14f, 5), body.position);
		// A body already at 90 is expected to stay where it is.
		body.position = new Vector3(3, 90, 5);
		Engine.Play(0);
		Assert.Equal(90, body.position.y);
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAndRemovesItself()
	{
		Load("Equipment");
		GameObject hero = new GameObject("hero");
		// Id 99 matches no item, so FindByID gives null for it, and it is expected to be skipped.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 2, 99, 4 };
		Engine.Play(0);
		InvEquipment eq = hero.GetComponent<InvEquipment>();
		foreach (int id in new[] { 2, 4 })
		{
			InvBaseItem bi = InvDatabase.FindByID(id);
			InvGameItem gi = eq.GetItem(bi.slot);
			Assert.Same(bi, gi.baseItem);
			// Quality has twelve values, 0 to 11.
			Assert.InRange((int)gi.quality, 0, 11);
			Assert.InRange(gi.itemLevel, bi.minItemLevel, bi.maxItemLevel);
		}
		// Item 2 is a weapon and item 4 is body armour, so the shield slot stays empty.
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Shield));
		Assert.Null(hero.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsAnItemOfTheFirstDatabase()
	{
		Load("Equipment");
		EquipRandomItem button = Find<EquipRandomItem>();
		// A bare equipment object makes exactly one filled slot expected; Single throws on zero or
		// on more than one.
		InvEquipment eq = button.equipment = new GameObject("bare").AddComponent<InvEquipment>();
		Click(button.gameObject.name);
		InvGameItem gi = Enum.GetValues<InvBaseItem.Slot>().Select(eq.GetItem).Single(i => i != null);
		Assert.Contains(gi.baseItem, InvDatabase.list[0].items);

		// With no equipment the click must simply not throw.
		button.equipment = null;
		Click(button.gameObject.name);
	}

	[Fact]
	public void EquipmentSlotSwapsTheItemInHand()
	{
		Load("Equipment");
		// Slots are made in enum order, so the first found is Weapon, which holds the Sword from
		// EquipItems.
		UIEquipmentSlot weapon = Find<UIEquipmentSlot>();
		InvGameItem sword = weapon.equipment.GetItem(weapon.slot), axe = new InvGameItem(2, InvDatabase.FindByID(2));
		UIItemSlot.draggedItem = axe;
		Click("WeaponSlot");
		// The label only changes in Update, so a frame is needed.
		Engine.Play(0);
		Assert.Same(axe, weapon.equipment.GetItem(weapon.slot));
		Assert.Same(sword, UIItemSlot.draggedItem);
		Assert.Equal("Axe", weapon.label.text);

		// Chainmail belongs to Body, so Replace on the weapon slot hands it straight back.
		InvGameItem mail = UIItemSlot.draggedItem = new InvGameItem(4, InvDatabase.FindByID(4));
		Click("WeaponSlot");
		Assert.Same(mail, UIItemSlot.draggedItem);
		weapon.equipment = null;
		Click("WeaponSlot");
		Engine.Play(0);
		Assert.Same(mail, UIItemSlot.draggedItem);
		Assert.Equal("", weapon.label.text);
	}
}
