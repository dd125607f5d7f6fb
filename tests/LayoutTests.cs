using System.Linq;
using Xunit;

// The room "Layout" (Hall door DoorLayout): screen layout, interface stages, button feedback, scene animations.
public class LayoutTests
{
	/// <summary>
	/// This enters the Layout room from a new game. The waits cover loading the Hall and then the
	/// room.
	/// </summary>
	const string Enter = "click NewGame;wait 1;click DoorLayout;wait 2;";

	// The screens printed by a run, in order, starting with the first "screen".
	static string[] Screens(string commands, string options = "")
	{
		string output = Play.Run(Play.NewData(), commands, options);
		// The split is on "level " without a newline, and this helper has no exception check.
		return output.Split("level ").Skip(1).ToArray();
	}

	/// <summary>
	/// First throws when no line starts with start, so a missing element fails with an exception
	/// instead of an assertion message.
	/// </summary>
	static string Line(string screen, string start) { return screen.Split('\n').First(l => l.StartsWith(start)).Trim(); }

	[Fact]
	public void ElementsAreSizedAndAnchoredForTheScreen()
	{
		string s = Screens(Enter + "screen")[0];
		// The default screen is 1024x768: TopBar at y 730 with height 38 ends at 768, and Corner
		// at x 924 with width 100 ends at 1024.
		Assert.Contains("texture TopBar: TopBar at 0,730 512x38", s);
		Assert.Contains("texture Corner: Corner at 924,0 100x50", s);
		Assert.Equal("text Caption: Layout at 931,737 93x31 size 31", Line(s, "text Caption"));
		Assert.Contains("size 20", Line(s, "text Note"));
		Assert.Contains("texture Strip: Strip at 507,72 205x77", s);
		Assert.Contains("image Poster: poster 256x128", s);
		Assert.Contains("texture Edge: Edge at 1014,346 10x77", s);
		Assert.Contains("image Backdrop: backdrop 1536x768", s);
		Assert.Contains("texture 45: MenuButton0", s);
		Assert.DoesNotContain("SideBar", s);

		string wide = Screens(Enter + "screen", "--size 1280x720")[0];
		// At 1280x720 the play area is 960x720 between two 160-wide side bars (160 + 960 + 160 =
		// 1280). Sizes scale by 720 / 768 = 0.9375, so TopBar 512x38 becomes 480x36 and caption
		// size 31 becomes 29.
		Assert.Contains("texture TopBar: TopBar at 160,684 480x36", wide);
		// Corner stays on the screen's right edge (1280 - 100 = 1180), not the play area's edge.
		Assert.Contains("texture Corner: Corner at 1180,0 100x50", wide);
		Assert.Equal("text Caption: Layout at 1033,691 87x29 size 29", Line(wide, "text Caption"));
		Assert.Contains("size 18", Line(wide, "text Note"));
		Assert.Contains("texture Badge: Badge at 692,412 75x75", wide);
		Assert.Contains("texture Glow: glow", wide);
		Assert.EndsWith("56x56", Line(wide, "texture Glow"));
		// The poster follows the width instead: 256 x 1280 / 1024 = 320.
		Assert.Contains("image Poster: poster 320x160", wide);
		Assert.Contains("texture SideBarLeft: SideBarLeft at 0,0 160x720", wide);
		Assert.Contains("texture SideBarRight: SideBarRight at 1120,0 160x720", wide);
		Assert.Contains("texture 46: MenuButton1", wide);
	}

	[Fact]
	public void InterfaceStagesHideAndShowingReturnsThem()
	{
		// The side bars need the wide screen. s[0] is the main menu, printed before entering the
		// room.
		string[] s = Screens("screen;" + Enter + "screen;click Speaker;wait 0.3;screen;wait 2;screen;click Talker;wait 0.5;screen;click Goodbye;screen;"
			+ "click Chest;wait 0.5;screen;click LargeClose;screen;click MenuButton1;screen", "--size 1280x720");
		Assert.DoesNotContain("MenuButton", s[0]);
		Assert.Contains("MenuButton1", s[1]);
		// text line: the buttons go, the frame and side bars stay
		Assert.Contains("text TextPanel: The lamp hums softly.", s[2]);
		Assert.DoesNotContain("MenuButton1", s[2]);
		Assert.Contains("InterfaceFrame", s[2]);
		Assert.Contains("MenuButton1", s[3]);
		// dialog: the frame goes too, the side bars stay
		Assert.DoesNotContain("MenuButton1", s[4]);
		Assert.DoesNotContain("InterfaceFrame", s[4]);
		Assert.Contains("SideBarLeft", s[4]);
		Assert.Contains("MenuButton1", s[5]);
		// large inventory: only its close button
		Assert.Contains("texture CloseInvButton1", s[6]);
		Assert.DoesNotContain("MenuButton1", s[6]);
		Assert.Contains("MenuButton1", s[7]);
		Assert.DoesNotContain("CloseInvButton1", s[7]);
		// menu: everything
		Assert.Contains("panel PanelInGameLoadSave", s[8]);
		Assert.DoesNotContain("InterfaceFrame", s[8]);
		Assert.DoesNotContain("SideBar", s[8]);
	}

	[Fact]
	public void ButtonsShowTheirPressedTextureAndClick()
	{
		string[] s = Screens(Enter + "press VolumeUp;screen;release;screen;press MenuButton0;screen;release;screen");
		Assert.Contains("object VolumeUp: plusClicked", s[0]);
		Assert.Contains("object VolumeUp: plus at", s[1]);
		Assert.Contains("sound buttonClick", s[1]);
		Assert.Contains("texture 45: MenuButton0Clicked", s[2]);
		Assert.Contains("sound buttonClick", s[3]);
		Assert.Contains("panel PanelInGameLoadSave", s[3]);
	}

	[Fact]
	public void SceneAnimationsRun()
	{
		string[] s = Screens(Enter + "screen;wait 0.25;screen;wait 0.5;screen;click Lamp;wait 0.5;click Stone;wait 3;send Glow setTouchFeedback 3;send Lift setPos 6;wait 1;screen;"
			+ "click Hotspot;screen;click Lamp;screen;wait 0.02;screen;wait 0.02;screen;wait 0.02;screen;wait 0.02;screen");
		foreach (string name in new[] { "object Pendulum", "object Sheet", "texture Glow", "object Flag" })
			Assert.True(s.Take(3).Select(x => Line(x, name)).Distinct().Count() > 1, name);
		Assert.Contains("object Eye", s[2]);
		Assert.Contains("object Mask: mask at 601,428 turn 0 layer 13", s[2]);
		// the eyes' row set to false, the player walked in front of the pillar, the lift moved, the glow's third state
		Assert.DoesNotContain("object Eye", s[3]);
		Assert.Contains("object Mask: mask at 601,428 turn 0 layer 9", s[3]);
		Assert.NotEqual(Line(s[2], "object Lift"), Line(s[3], "object Lift"));
		Assert.Matches("texture Glow: glow[56]", s[3]);
		// hover moves the hand, a click the eye; leaving moves the hand back
		Assert.Contains("texture hand: hand at 902,", s[4]);
		Assert.Contains("texture auge: auge at -20,", s[4]);
		Assert.Contains("texture hand: hand at 594,", s[5]);
		// the sheets show all four frames, the backward one wrapping to its last
		foreach (string name in new[] { "object Sheet:", "object SheetBack" })
			Assert.Equal(4, s.Skip(6).Select(x => Line(x, name)).Distinct().Count());
	}
}
