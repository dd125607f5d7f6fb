/*
 * Checks saving and loading through the in-game and main menu panels, running the game several
 * times on one data folder and reading save slots straight from the PlayerPrefs.txt it writes.
 * Each line of that file is a key, a tab and a URL-escaped value; Save unescapes the value of slot
 * N and splits it on '|' into fields. Position drops the last comma-separated part of the first
 * field before two saves are compared.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class SavingTests
{
	const string ToVault = "click NewGame;wait 1;click DoorSaving;wait 2;";
	const string TakeCoin = "click Coin;wait 3;";

	// The fields of save slot N as the game wrote them to PlayerPrefs.
	static string[] Save(string data, int slot) => Uri.UnescapeDataString(File.ReadAllLines(Path.Combine(data, "PlayerPrefs.txt"))
		.First(l => l.StartsWith("saveGame" + slot + "\t")).Split('\t')[1]).Split('|');

	/// <summary>
	/// Keeps everything before the last comma, so "1,2,3" becomes "1,2"; the last part takes no
	/// part in the comparison.
	/// </summary>
	static string Position(string[] save) => save[0].Substring(0, save[0].LastIndexOf(','));

	[Fact]
	public void SavesIntoANewSlotAndLoadsItFromTheMenuAfterARestart()
	{
		string data = Play.NewData();
		// The coin is taken before saving; screen[^2] and screen[^1] are the last two screens,
		// before and after the save click closes the panel.
		string[] screen = Play.Run(data, ToVault + TakeCoin + "click MenuButton0;screen;click 0_Save;screen").Split("level ");
		Assert.Contains("panel PanelInGameLoadSave", screen[^2]);
		Assert.Contains("text 0_Save: New save", screen[^2]);
		Assert.DoesNotContain("panel PanelInGameLoadSave", screen[^1]);
		Assert.Contains("texture MenuButton0", screen[^1]);

		// After a restart slot 0 is loaded from the main menu, the coin click finds nothing, and
		// the game saves again to slot 1; both saves must match in position and from their third
		// field on, the second field being skipped.
		screen = Play.Run(data, "click LoadButton;screen;click Slot0;click Yes;wait 2;screen;click Coin;click MenuButton0;click 1_Save").Split("level ");
		Assert.Contains("panel PanelMLoadSave", screen[1]);
		Assert.Contains("text Name: Save #0", screen[1]);
		Assert.Contains("text Scene: The vault", screen[1]);
		Assert.StartsWith("Vault", screen[2]);
		Assert.Contains("no visible object Coin", screen[2]);
		string[] saved = Save(data, 0), again = Save(data, 1);
		Assert.Equal(Position(saved), Position(again));
		Assert.Equal(saved.Skip(2), again.Skip(2));
	}

	[Fact]
	public void ListsNewestFirstScrollsAndOverwritesASlotThenLoadsTheOther()
	{
		// Three Hall saves come before the vault visit, so the list opens at its newest end;
		// UpArrow, ScrollDown and ScrollUp each move it by one entry, as the visible indices show.
		string[] screen = Play.Run(Play.NewData(), "click NewGame;wait 1;click MenuButton0;click 0_Save;click MenuButton0;click 1_Save;click MenuButton0;click 2_Save;click DoorSaving;wait 2;"
			+ TakeCoin + "click MenuButton0;screen;key UpArrow;screen;click ScrollDown;screen;click ScrollUp;screen;click SaveButton;click Yes;click MenuButton0;screen;click ScrollUp;click Slot1;click Yes;wait 2;screen").Split("level ");
		Assert.Contains("text Index: 2", screen[1]);
		Assert.Contains("text 3_Save: New save", screen[1]);
		Assert.DoesNotContain("text Index: 1", screen[1]);
		Assert.Contains("text Index: 1", screen[2]);
		Assert.DoesNotContain("text 3_Save", screen[2]);
		Assert.DoesNotContain("text Index: 1", screen[3]);
		// one tap, one entry
		Assert.Contains("text Index: 2", screen[4]);
		Assert.DoesNotContain("text Index: 0", screen[4]);
		// Overwriting the selected slot keeps the vault as its scene with the New save entry still
		// listed, and loading another slot brings back the Hall.
		Assert.Contains("text Scene: The vault", screen[5]);
		Assert.Contains("text 3_Save: New save", screen[5]);
		Assert.StartsWith("Hall", screen[6]);
	}

	[Fact]
	public void AutosavesContinuesAndAfterDeletingHasNoContinueButton()
	{
		string data = Play.NewData();
		// A fresh folder's opening screen has no continue button; this run then reaches the vault
		// with the coin taken and ends.
		Assert.DoesNotContain("ContinueButton", Play.Run(data, "screen;" + ToVault + TakeCoin + "click Chest;wait 1"));
		// Continue resumes the vault without the coin; after the coin and mirror clicks in that
		// run, the next run's menu again has no continue button.
		string[] screen = Play.Run(data, "screen;click ContinueButton;wait 2;screen;click Coin;click Mirror;wait 1").Split("level ");
		Assert.Contains("texture ContinueButton", screen[1]);
		Assert.StartsWith("Vault", screen[2]);
		Assert.Contains("no visible object Coin", screen[2]);
		Assert.DoesNotContain("ContinueButton", Play.Run(data, "screen"));
	}

	// An empty diary saves as empty, and restart() empties the inventory with its owners.
	[Fact]
	public void EmptyDiaryAndRestartedInventoryStayEmpty()
	{
		string data = Play.NewData();
		// Loading slot 0 returns to the Hall before the vault; a bell visit and two more coin
		// takes follow before saving to slot 1.
		Play.Run(data, "click NewGame;wait 1;click MenuButton0;click 0_Save;click DoorSaving;wait 2;" + TakeCoin + "click MenuButton0;click Slot0;click Yes;wait 2;"
			+ "click DoorSaving;wait 2;" + TakeCoin + "click Bell;wait 2;click DoorSaving;wait 2;" + TakeCoin + "click MenuButton0;click 1_Save");
		// The range 4..7 takes exactly three fields, 4 to 6, compared as one array.
		Assert.Equal(new[] { "85", "0", "86,86##?0,0,0" }, Save(data, 1)[4..7]);
	}
}
