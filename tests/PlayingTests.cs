/*
 * Runs the game once per test on a fresh data folder and checks the screens printed between its
 * commands. Screens puts a newline in front before splitting on "\nlevel ", so a screen at the
 * very start of the output still splits off and index 0 holds only what came before the first
 * screen. Each later entry also holds the log lines printed up to the next screen, which the tests
 * check alongside the screen itself.
 */
using System;
using Xunit;

// Playing the Hall and the storeroom: look, use, combine, text lines, the inventory.
public class PlayingTests
{
	// Each "screen" printout with the game's log lines that follow it (index 0: what came before the first).
	static string[] Screens(string commands, string options = "")
	{
		return ("\n" + Play.Run(Play.NewData(), commands, options)).Split("\nlevel ");
	}

	[Fact]
	public void HoldLooksAndClickUsesAfterWalking()
	{
		// Hold looks at the door and click uses it; the waits let the walk and each text line
		// finish before the next step, and s[0] holds the log from before the first screen.
		string[] s = Screens("click NewGame;wait 1;hold Door 0.6;wait 2.5;screen;wait 2;click Door;screen;wait 2;hold Butler 0.6;wait 2;click Well;wait 0.5;screen");
		Assert.Contains("101 -- 11", s[0]);
		Assert.Contains("text TextPanel: An old door with iron bands.", s[1]);
		Assert.Contains("text TextPanel: The door is open now.", s[2]);
		// the butler's empty look script leaves play going on
		Assert.Contains("text TextPanel: I can't reach the water.", s[3]);
	}

	[Fact]
	public void InteractFlagsAndWaitForInput()
	{
		// One second after the first clock line the panel is empty, and the second line appears
		// only once the clock is clicked again.
		string[] s = Screens("click NewGame;wait 1;click Portrait;hold Clock 0.6;wait 1;click Clock;wait 1;screen;wait 1;screen;click Clock;screen");
		Assert.DoesNotContain("115 -- 13", s[0]);
		Assert.DoesNotContain("116 -- 11", s[0]);
		Assert.Contains("text TextPanel: The clock ticks.", s[1]);
		Assert.DoesNotContain("TextPanel", s[2]);
		Assert.Contains("text TextPanel: It strikes twelve.", s[3]);
	}

	[Fact]
	public void ItemOnThePointerCombinesWithItemsAndObjects()
	{
		// Clicking one inventory item puts it on the pointer and clicking another combines them
		// into keyrope; clicking that on the floor only clears the pointer, and using it on the
		// well turns it into a coin once the line has run.
		string[] s = Screens("click NewGame;wait 1;click Chest;wait 1;click !22;screen;click !20;wait 0.3;screen;wait 2;click !23;click Floor;screen;"
			+ "click !23;click Well;wait 0.3;screen;wait 3;screen");
		Assert.Contains("texture IconOnMouse: rope", s[1]);
		Assert.Contains("text TextPanel: You tie the key to the rope.", s[2]);
		Assert.Contains("texture IconOnMouse: iconEmpty", s[3]);
		Assert.Contains("texture !23: keyrope", s[3]);
		Assert.Contains("fish out a coin", s[4]);
		Assert.Contains("texture !114: coin", s[5]);
		Assert.DoesNotContain("!23", s[5]);
	}

	[Fact]
	public void SpokenLineShowsSpeakerPlaysClipAndEndsOnClick()
	{
		// s[1] is printed before the click that ends the line; s[2], after it, shows the panel
		// closed, TalkEnd played and the clip no longer listed.
		string[] s = Screens("click NewGame;wait 1;hold Portrait 0.6;wait 0.6;screen;click Portrait;screen");
		Assert.Contains("text TextPanel: My grandfather built this hall.", s[1]);
		Assert.Contains("text SpeakerText: Alex", s[1]);
		Assert.Contains("sound portrait", s[1]);
		Assert.Contains("Charakter gefunden", s[0]);
		Assert.Contains("playing Talk\n", s[1]);
		Assert.DoesNotContain("TextPanel", s[2]);
		Assert.Contains("playing TalkEnd\n", s[2]);
		Assert.DoesNotContain("sound portrait", s[2]);
	}

	[Fact]
	public void LargeGridInTheStoreroomAndScrollingBarInTheHall()
	{
		// At 400x480 the storeroom shows the large grid and the Hall a scrolling bar; holding the
		// apple in the grid puts it back with a line, ScrollLeft swaps the candle out of view for
		// the key, and the butler then takes the candle.
		string[] s = Screens("click NewGame;wait 1;click StoreDoor;wait 3;click Basket;screen;click InvClose;screen;click Basket;hold !133 1;screen;"
			+ "wait 1.5;click Exit;wait 3;click Chest;wait 1;screen;click ScrollLeft;screen;click Butler;wait 1.5;screen;wait 2;screen", "--size 400x480");
		Assert.Contains("texture !133: apple", s[1]);
		Assert.Contains("texture InvArea", s[1]);
		Assert.DoesNotContain("!133", s[2]);
		Assert.Contains("text TextPanel: You put the apple back.", s[3]);
		Assert.DoesNotContain("!133", s[3]);
		Assert.Contains("texture IconAddIcon: key", s[4]);
		Assert.Contains("texture !113: candle", s[4]);
		Assert.DoesNotContain("!20", s[4]);
		Assert.Contains("texture !20: key", s[5]);
		Assert.DoesNotContain("!113", s[5]);
		Assert.Contains("text TextPanel: I will keep the candle for you, sir.", s[6]);
		Assert.Contains("texture !22: rope", s[7]);
		Assert.DoesNotContain("!113", s[7]);
	}
}
