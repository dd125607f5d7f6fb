/*
 * Runs command scripts in the commands rooms and checks the screens they print, each test through
 * one call of Run, which starts from fresh data and enters the rooms first. Assertions index the
 * returned screens in the order of the script's screen commands, so adding or removing a screen in
 * a script shifts every later index. Count checks how often a text is printed, which Contains
 * cannot do when one occurrence must be told from two.
 */
using System.Linq;
using Xunit;

// The script commands, run by the rooms behind the Hall's door "DoorCommands" (screenplay rows 140-199).
public class CommandsTests
{
	/// <summary>
	/// Unlike the cinema entry, there is no wait between NewGame and the door;
	/// ScenesStackRestartFinishAndQuit uses it a second time to come back after Finish.
	/// </summary>
	const string Enter = "click NewGame;click DoorCommands;wait 1;";

	// The printed screens: [i] is the i-th `screen` (with the game's log lines up to the next one).
	static string[] Run(string commands) { return Play.Run(Play.NewData(), Enter + commands).Split("\nlevel ").Skip(1).ToArray(); }

	/// <summary>
	/// Split does not count overlapping matches: Count("xAyA", "A") gives 3 pieces and so 2, but
	/// Count("aaa", "aa") gives 1.
	/// </summary>
	static int Count(string s, string part) { return s.Split(part).Length - 1; }

	[Fact]
	public void FlowVariablesAndTimers()
	{
		// Screens: [0]-[2] the three Abacus clicks, [3] Clock after 2.2 s, [4] Abacus again, [5]
		// Alarm, [6] Hourglass after 1.5 s, [7] two seconds later, [8] Dice, [9] and [10] the two
		// Bell clicks, [11] KeyOk, [12] after the drag on Wall.
		string[] s = Run("click Abacus;screen;wait 1;click Abacus;screen;wait 2;click Abacus;screen;wait 2;"
			+ "click Clock;wait 2.2;screen;wait 2;click Abacus;screen;wait 2;click Clock;wait 0.8;click Alarm;screen;wait 2;"
			+ "click Hourglass;wait 1.5;screen;wait 2;screen;click Dice;screen;wait 2;click Bell;screen;wait 3;click Bell;screen;"
			+ "click Key1;click Key1;click KeyOk;screen;wait 2;click Scroll;wait 2;drag Wall 200 0;screen");
		Assert.Contains("text TextPanel: beads on the abacus = 1", s[0]);
		Assert.Contains("text TextPanel: Two beads, or the flag is up.", s[1]);
		Assert.Contains("text TextPanel: Many beads now, and the flag is down.", s[2]);
		Assert.Contains("text TextPanel: The timer rang: the flag is up.", s[3]);
		Assert.Contains("text TextPanel: Two beads, or the flag is up.", s[4]);
		Assert.Contains("text TextPanel: The timer rang: the flag is up.", s[5]);
		Assert.Contains("text TextPanel: The sand has run out. Tap to go on.", s[6]);
		// Two seconds after the hourglass screen, no line starting with "text Text:" may remain.
		Assert.DoesNotContain("text Text:", s[7]);
		Assert.Contains("text TextPanel: the current scene = 140", s[8]);
		Assert.DoesNotContain("dice", s[8]);
		Assert.Contains("The bell rings", s[9]);
		Assert.DoesNotContain("The bell rings", s[10]);
		Assert.Contains("text pinInput: 11", s[11]);
		Assert.Contains("text TextPanel: 11 = opens the lock", s[11]);
		// The screens are joined so that the phrase is checked across the whole run at once.
		Assert.DoesNotContain("never shown", string.Concat(s));
		// A regular expression is used because the dice value varies; any digit from 1 to 6 is
		// accepted.
		Assert.Matches("text TextPanel: the dice show = [1-6]", s[12]);
	}

	[Fact]
	public void ScenesStackRestartFinishAndQuit()
	{
		// Screens: [0] DoorScenes, [1] Arch, [2] Back2, [3] the lever after Reset, [4] after
		// Finish, then a new entry and [5] the lever again; the final screen after Exit is
		// expected to be missing.
		string[] s = Run("click DoorScenes;wait 3;screen;click Arch;wait 3;screen;click Back2;wait 4;screen;"
			+ "click Lever;wait 2;click Lever;wait 2;click Reset;wait 2;click Lever;wait 0.5;screen;wait 1;click Lever;wait 2;click Finish;wait 3;screen;"
			+ Enter + "click DoorScenes;wait 3;click Lever;wait 0.5;screen;wait 2;click Arch;wait 3;click Exit;wait 2;screen");
		Assert.Contains("character Player at 6,-2", s[0]);
		Assert.StartsWith("CmdScenes2", s[1]);
		Assert.Contains("character Player at 0,-2", s[1]);
		// The newline keeps this from matching "CmdScenes2", which StartsWith("CmdScenes") alone
		// would accept.
		Assert.StartsWith("CmdScenes\n", s[2]);
		Assert.Contains("character Player at 6,-2", s[2]);
		Assert.Contains("ValueObjValue = 2", s[2]);
		// Although the lever is pulled twice before Reset, the count here is 1, so Reset has
		// cleared the earlier pulls.
		Assert.Contains("text TextPanel: pulls of the lever = 1", s[3]);
		Assert.StartsWith("Menu", s[4]);
		Assert.Contains("text TextPanel: pulls of the lever = 1", s[5]);
		// Six screens means the seventh screen command printed nothing, and the Quit is logged at
		// the end of [5], after that screen.
		Assert.Equal(6, s.Length);
		Assert.Contains("Application.Quit", s[5]);
	}

	[Fact]
	public void CharactersWalkTurnAndSwitch()
	{
		// Screens: [0] DoorWalk, [1] Post, [2] Plank, [3] Rope, [4] Statue, [5] Mirror, [6]
		// Shadow, [7] Whistle, [8] Portal, [9] Portal2.
		string[] s = Run("click DoorWalk;wait 2;screen;click Post;wait 4;screen;wait 2;click Plank;wait 5;screen;wait 2;click Rope;wait 3;screen;"
			+ "click Statue;wait 2;screen;click Mirror;wait 3;screen;click Shadow;wait 2;screen;click Whistle;wait 3;screen;"
			+ "click Portal;wait 3;screen;click Portal2;wait 3;screen");
		Assert.Contains("texture PlayerButton1", s[0]);
		Assert.Contains("character Player at -6,-2", s[0]);
		Assert.Contains("character Player at 2.4,-2", s[1]);
		Assert.Contains("The bridge does not let you over.", s[1]);
		// The facing angle is allowed to be 291, 292 or 293, and 345 to 347 at the mirror below.
		Assert.Matches("character Player at 6,-2 facing 29[1-3]", s[2]);
		Assert.Contains("character Player at 6,-2", s[3]);
		Assert.Contains("character Player at -3,-4 facing 90", s[4]);
		Assert.Matches("character Player at 0,-2 facing 34[5-7]", s[5]);
		Assert.Contains("object Shadow at 0,0,-2", s[6]);
		// The x position may be any of -1 to -5, with one optional decimal digit, for example -3
		// or -2.5.
		Assert.Matches("character Player at -[1-5](\\.\\d)?,-2", s[7]);
		Assert.StartsWith("CmdWalk2", s[8]);
		Assert.Contains("character Girl at 2,-1 facing 180", s[8]);
		Assert.Contains("texture PlayerButton0", s[8]);
		// This takes the text of the first character line in [7] up to " facing", for example
		// "Player at -3,-2", and expects the same text in [9], after Portal2.
		Assert.Contains(s[7].Split("character ")[1].Split(" facing")[0], s[9]);
	}

	[Fact]
	public void AnimationsObjectsBlendCameraAndLight()
	{
		// Screens: [0] and [1] one and two seconds after Drum, [2] Chair, [3] Flag, [4] Dial, [5]
		// Crate and Vase, [6] half a second into Curtain, [7] two seconds later, [8] Camera, [9]
		// Lens and Switch.
		string[] s = Run("click DoorShow;wait 2;click Drum;wait 1;screen;wait 1;screen;wait 2;click Chair;wait 2;screen;click Flag;wait 1;screen;wait 2;"
			+ "click Dial;wait 1.5;screen;wait 1;click Crate;wait 4;click Vase;wait 2;screen;click Curtain;wait 0.5;screen;wait 2;screen;"
			+ "click Camera;wait 2;screen;click Lens;wait 2;click Switch;wait 2;screen");
		Assert.Matches("character Player at -6,-2 facing \\d+ playing Cheer", s[0]);
		Assert.Contains("playing Idle00", s[1]);
		Assert.Contains("text TextPanel: What a drum roll!", s[1]);
		Assert.Contains("playing Kneel", s[2]);
		Assert.Contains("playing Shrug", s[3]);
		Assert.Contains("text TextPanel: The flag hangs limp.", s[3]);
		Assert.Contains("object Dial at -1.5,1,4 texture offset 0.25,-1", s[4]);
		Assert.Contains("text TextPanel: The dial comes to rest on the second mark.", s[4]);
		Assert.DoesNotContain("object Vase", s[5]);
		Assert.DoesNotContain("object Crate", s[5]);
		Assert.DoesNotContain("texture 192", s[5]);
		Assert.Contains("text BlendText: The curtain falls.", s[6]);
		Assert.Contains("object Vase", s[7]);
		Assert.Contains("object Crate at 4,0.5,3", s[7]);
		Assert.Contains("texture 192", s[7]);
		Assert.Contains("light RoomLight", s[7]);
		// Single requires exactly one object line in [8], and that line must be the Lens at
		// exactly this position.
		Assert.Equal("object Lens at 0,1,-40", s[8].Split('\n').Single(l => l.StartsWith("object")));
		Assert.Contains("object Drum", s[9]);
		Assert.DoesNotContain("object Lens", s[9]);
		Assert.DoesNotContain("light RoomLight", s[9]);
		// playAni on an object not in the room and playTextureAni without a target frame go on without an error
		Assert.DoesNotContain("Exception", string.Concat(s));
	}

	[Fact]
	public void MusicAtmosphereAndSoundsAtTheOptionsVolume()
	{
		// Screens: [0] on entry, [1] Radio, [2] two seconds later, [3] Window, [4] three seconds
		// later, [5] Plug.
		string[] s = Run("screen;click Radio;screen;wait 2;screen;click Window;screen;wait 3;screen;click Plug;screen");
		Assert.Contains("sound menu volume 0.27", s[0]);
		Assert.Contains("sound cmdTheme volume 0.13", s[1]);
		Assert.Contains("sound menu volume 0.27", s[1]);
		Assert.DoesNotContain("sound menu", s[2]);
		// Counting, rather than Contains, makes sure the rain is listed once and not twice in [3].
		Assert.Equal(1, Count(s[3], "sound cmdRain volume 0.13"));
		Assert.Contains("sound cmdBell volume 0.27", s[3]);
		Assert.DoesNotContain("sound cmdBell", s[4]);
		Assert.Contains("sound cmdTheme", s[4]);
		Assert.DoesNotContain("sound", s[5]);
	}

	// set(row,+n|-n,column) writes the column it reads: the gong's interact flag becomes Nothing (3).
	[Fact]
	public void SetWithAColumnChangesThatColumn()
	{
		// The two screens are joined so that the count covers both gong clicks, and the message
		// must appear only once in them.
		Assert.Equal(1, Count(string.Concat(Run("click Gong;screen;wait 3;click Gong;screen")), "The gong sounds once"));
	}
}
