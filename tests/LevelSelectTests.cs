/*
 * Drives the world and level selection screens on a scene built by hand. Menu saves progress and
 * star counts in PlayerPrefs, builds the persistent objects, an item template, the
 * PackSelectorCamera and the PackSelector, then runs one frame so they set themselves up. The
 * tests click buttons through Host, read the first five grid items through Shows, and check
 * labels, button states and the scene picked for loading. ScoresTests also uses Fill to populate
 * ScoreLoader and ItemScore fields.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
	/// <summary>
	/// Each Menu call sets cam and ps again, and xUnit makes a new instance for each test, so they
	/// only ever hold the current test's objects.
	/// </summary>
	PackSelectorCamera cam;
	PackSelector ps;

	[Fact]
	public void TheLevelSelectShowsStarsAndOpensTheLevelClicked()
	{
		Menu(2, 3);
		Assert.Equal("World 2", cam.labelWorld.text);
		Assert.Equal("3%", cam.labelStats.text);
		Assert.Equal("Level 3", Item(cam.grid, 3).label_level.text);
		// Level 1 saved 3 stars and shows all three, and level 3 saved 2. Level 2 was reached but
		// saved nothing, and it shows one star. Level 4 is the one to play and level 5 is locked.
		Assert.Equal("achieved_bg111 achieved_bg100 achieved_bg110 actual_bg000 locked_bg000 ", Shows(cam.grid));
		// World 1 lies wholly before the saved maxWorld of 2, so its stats read 100%.
		Host.Click(cam.boutonLeft.gameObject);
		Assert.Equal("100%", cam.labelStats.text);
		// Arcade mode is set on purpose, so that the click below must be seen to force challenge
		// mode and record world 1 as lastWorldPlay.
		ManagerVars.MODE = ManagerVars.MODE_ARCADE;
		Host.Click(Item(cam.grid, 5).gameObject);
		Host.Frame();
		Assert.Equal(5, ManagerVars.level);
		Assert.Equal(ManagerVars.MODE_CHALLENGE, ManagerVars.MODE);
		Assert.Equal(1, PlayerPrefs.GetInt("lastWorldPlay"));
		Assert.Equal("Game", ManagerVars.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void WorldButtonsStopAtTheEndsAndAFinishedWorldOpensTheNextsFirstLevel()
	{
		Menu(1, 100);
		Assert.False(cam.boutonLeft.isEnabled);
		Host.Click(cam.boutonLeft.gameObject);
		Assert.Equal(1, ManagerVars.world);
		// World 1 was saved as reached to its 100th level, so world 2 opens. Its first level is
		// the one to play and its second is locked.
		Host.Click(cam.boutonRight.gameObject);
		Assert.True(cam.boutonLeft.isEnabled);
		Assert.Equal("1%", cam.labelStats.text);
		Assert.Equal(100, cam.grid.transform.childCount);
		Assert.StartsWith("actual_bg000 locked_bg000 ", Shows(cam.grid));
		// Clicking a locked level loads no scene.
		Host.Click(Item(cam.grid, 2).gameObject);
		Host.Frame();
		Assert.Null(Application.loadedLevelName);
		// Twenty clicks reach world 22. The twenty-first checks that the disabled right button
		// goes no further.
		for (int i = 0; i < 21; i++)
			Host.Click(cam.boutonRight.gameObject);
		Assert.Equal("World 22", cam.labelWorld.text);
		Assert.False(cam.boutonRight.isEnabled);
		Assert.True(cam.boutonLeft.isEnabled);
		Assert.Equal("0%", cam.labelStats.text);
	}

	[Fact]
	public void PackSelectorFillsItsIphoneGridAndHoldsTheClipCentre()
	{
		Menu(2, 3);
		// init is called by hand after Menu's frame. It must fill gridIphone with the same 100
		// items, in the same states, as the camera's grid.
		ps.init();
		Assert.Equal(100, ps.gridIphone.transform.childCount);
		Assert.Equal(Shows(cam.grid), Shows(ps.gridIphone));
		Assert.Equal("3%", ps.labelStats.text);
		Assert.Equal(0.02f, ps.draggablePanelIphone.GetComponent<UIDraggablePanel>().dragAmount.y, 4);
		// Only the x of the clip range is changed; after one frame x must be back at 0 and y, z
		// and w untouched.
		ps.draggablePanelIphone.clipRange = new Vector4(5, 1, 2, 3);
		Host.Frame();
		Assert.Equal(new Vector4(0, 1, 2, 3), ps.draggablePanelIphone.clipRange);
	}

	/// <summary>
	/// pack_2_1 and pack_2_3 hold the star counts for world 2, levels 1 and 3. ManagerMenu is told
	/// to show ChallengePacks before the single frame runs, so the selectors set up on that frame.
	/// </summary>
	void Menu(int maxWorld, int maxLevel)
	{
		PlayerPrefs.SetInt("maxWorld", maxWorld);
		PlayerPrefs.SetInt("maxLevel", maxLevel);
		PlayerPrefs.SetInt("lastWorldPlay", maxWorld);
		PlayerPrefs.SetInt("pack_2_1", 3);
		PlayerPrefs.SetInt("pack_2_3", 2);
		GameScene.BuildPersistent();
		GameObject holder = new GameObject("Prefabs");
		// The holder is inactive, so the item template under it never runs Start or Update itself;
		// only its copies in the grids do.
		holder.active = false;
		ItemLevel item = Fill(new GameObject("item", typeof(UIButtonMessage), typeof(UIDragCamera)).AddComponent<ItemLevel>());
		item.transform.parent = holder.transform;
		// monkey is a GameObject field that Fill creates, so it needs a UISprite added by hand.
		item.monkey.AddComponent<UISprite>();
		item.GetComponent<UIButtonMessage>().functionName = "loadGameScene";
		cam = new GameObject("PackSelectorCamera").AddComponent<PackSelectorCamera>();
		cam.viewCamera = new GameObject("view", typeof(UIViewport), typeof(UIDraggableCamera)).AddComponent<Camera>();
		cam.itemActual = item.gameObject;
		// Fill runs after viewCamera and itemActual are set, because it fills only fields that are
		// still null.
		Fill(cam);
		Button(cam.boutonLeft, "onClickBtnPrevious");
		Button(cam.boutonRight, "onClickBtnNext");
		ps = new GameObject("PackSelector").AddComponent<PackSelector>();
		ps.itemActual = item.gameObject;
		ps.gridIphone = new GameObject("gridIphone", typeof(UIGrid));
		ps.draggablePanelIphone = new GameObject("panel", typeof(UIDraggablePanel)).AddComponent<UIPanel>();
		Fill(ps);
		new GameObject("ManagerMenu").AddComponent<ManagerMenu>().PanelToDisplay = ManagerMenu.enumPanelToDisplay.ChallengePacks;
		Host.Frame();
	}

	/// <summary>
	/// Wires b so that a click sends the named method to cam's object, the same way the menu's
	/// buttons are wired.
	/// </summary>
	void Button(UIButton b, string function)
	{
		UIButtonMessage m = b.gameObject.AddComponent<UIButtonMessage>();
		m.target = cam.gameObject;
		m.functionName = function;
	}

	static ItemLevel Item(GameObject grid, int level)
	{
		// Levels count from 1 and children from 0, so level 3 is child 2.
		return grid.transform.GetChild(level - 1).GetComponent<ItemLevel>();
	}

	static string Shows(GameObject grid)
	{
		string s = "";
		for (int i = 1; i <= 5; i++)
		{
			ItemLevel it = Item(grid, i);
			// Each entry is the background sprite name followed by three 0/1 digits for stars 1 to
			// 3. For example, achieved_bg110 means stars 1 and 2 are shown.
			s += it.bg.spriteName + (it.star1.enabled ? 1 : 0) + (it.star2.enabled ? 1 : 0) + (it.star3.enabled ? 1 : 0) + " ";
		}
		return s;
	}

	/// <summary>
	/// Gives each empty object field of c a child object holding the component of that type.
	/// </summary>
	internal static T Fill<T>(T c) where T : Component
	{
		// GetFields with no flags returns only public fields. Static fields and fields already set
		// are skipped.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			System.Type t = f.FieldType;
			if (!f.IsStatic && f.GetValue(c) == null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
			{
				GameObject g = new GameObject(f.Name);
				g.transform.parent = c.transform;
				// A Transform field gets the new child's own transform, because every GameObject
				// already has one and it can't be added. Any other component type is added to the
				// child, which is named after the field.
				f.SetValue(c, t == typeof(GameObject) ? g : t == typeof(Transform) ? g.transform : (object)g.AddComponent(t));
			}
		}
		return c;
	}
}
