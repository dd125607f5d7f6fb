using System;
using System.Linq;
using Xunit;

// The diary, a dialog and the mini-games, played from the Hall's diary door ("DiaryRoom" and its close-ups).
public class DiaryTests
{
	/// <summary>
	/// Every test starts a new game and enters the diary room. The waits let the Hall and then the
	/// room load before the test's own commands run.
	/// </summary>
	const string Room = "click NewGame;wait 2;click DoorDiary;wait 3;";

	// What each "screen" printed, in order.
	static string[] Screens(string commands)
	{
		string output = Play.Run(Play.NewData(), Room + commands);
		// Any exception printed anywhere in the run fails the test, on stdout or stderr, even on
		// screens no assertion looks at.
		Assert.DoesNotContain("Exception", output);
		// Skip(1) drops everything before the first screen, so index 0 is the first "screen"
		// printout. The leading newline stops "level " inside a line from splitting.
		return output.Split("\nlevel ").Skip(1).ToArray();
	}

	[Fact]
	public void DiaryOpensAtItsFirstPageTurnsSwitchesAndClosesBackToPlay()
	{
		// After the first shelf click the diary holds 4 pages, and 26 more clicks give 4 + 26 =
		// 30.
		string[] s = Screens("click DiaryNotebook;wait 1;screen;drag DiaryText0 -300 0;screen;click DiarySwitch1;screen;"
			+ "send PanelDiary Hide;screen;click DiaryShelf;wait 1;screen;click DiarySwitch1;screen;"
			+ string.Concat(Enumerable.Repeat("send PanelDiary Hide;click DiaryShelf;wait 1;", 26)) + "screen");
		// addDiary scrolls to its entry, openDiary(0) opens a diary not viewed before at its first page
		Assert.Contains("panel PanelDiary", s[0]);
		Assert.Contains("text DiaryHeadline: Diary", s[0]);
		Assert.Contains("text DiaryPageDisplay: 1 / 3", s[0]);
		Assert.Contains("The old notebook", s[0]);
		Assert.Contains("texture DiaryPicture0: DiaryPage1", s[0]);
		Assert.Contains("sound tagebucheintrag", s[0]);
		Assert.DoesNotContain("texture MenuButton0", s[0]);
		// a swipe turns the page to the entry added by addDiary(entry,diary)
		Assert.Contains("text DiaryPageDisplay: 2 / 3", s[1]);
		Assert.Contains("A stranger", s[1]);
		Assert.Contains("text DiaryHeadline: Puzzle help", s[2]);
		Assert.Contains("Turn the second tile", s[2]);
		Assert.DoesNotContain("panel PanelDiary", s[3]);
		Assert.Contains("texture MenuButton0", s[3]);
		// the shelf inserts a page in front and clears the help diary
		Assert.Contains("text DiaryPageDisplay: 1 / 4", s[4]);
		Assert.Contains("A loose page fell out", s[4]);
		Assert.Contains("text DiaryPageDisplay: 1 / 1", s[5]);
		Assert.DoesNotContain("Turn the second tile", s[5]);
		// 26 more shelf pages fill the diary to its 30 entries, each on its own page
		Assert.Contains("text DiaryPageDisplay: 1 / 30", s[6]);
		// the letter shares the shelf's page and shows only its own text; the notebook's entries then scroll to
		// the page of the last one, where openDiary(0) opens the diary viewed before
		string[] f = Screens("click DiaryShelf;wait 1;send PanelDiary Hide;click DiaryLetter;wait 1;screen;send PanelDiary Hide;click DiaryNotebook;wait 1;screen");
		// f comes from a new run with fresh data, so the notebook holds its 4 pages again, not the
		// 30 above.
		Assert.Contains("text DiaryPageDisplay: 1 / 1", f[0]);
		// The text is compared with its rich-text tags, so any change to the entry's markup fails
		// here.
		Assert.Contains("text DiaryText1: <color=black><b><size=30></size></b><size=20> / A letter lay under the door. </size>", f[0]);
		Assert.Contains("text DiaryPageDisplay: 3 / 4", f[1]);
		Assert.Contains("A stranger", f[1]);
	}

	[Fact]
	public void DialogShowsTheOptionsAsTheyStandUntilItEnds()
	{
		string[] s = Screens("wait 1;click DiaryButton0;send PanelDiary Hide;click DiaryPartner;wait 1;click DiaryNotebook;wait 1;screen;click TalkWeather;wait 3;screen;click TalkCount;screen;wait 2;"
			+ "click TalkSecret;wait 3;screen;click TalkBye;wait 3;screen;click DiaryNotebook;wait 1;screen");
		Assert.Contains("text TalkWeather: What about the weather?", s[0]);
		Assert.Contains("text TalkBye: Goodbye.", s[0]);
		Assert.DoesNotContain("Where is the key?", s[0]);
		Assert.DoesNotContain("texture MenuButton0", s[0]);
		Assert.DoesNotContain("panel PanelDiary", s[0]);
		Assert.Contains("text TalkSecret: Where is the key?", s[1]);
		Assert.Contains("Questions left = 4", s[2]);
		Assert.DoesNotContain("Where is the key?", s[3]);
		Assert.Contains("text TalkCount:", s[3]);
		Assert.DoesNotContain("text Talk", s[4]);
		Assert.Contains("texture MenuButton0", s[4]);
		Assert.Contains("panel PanelDiary", s[5]);
	}

	[Fact]
	public void GridGamesAreWonByTheirMovesAndTheSolvedGridStays()
	{
		string[] s = Screens("click DiaryGridDoor;wait 3;click SiriusOn;click SiriusOff;screen;wait 2;click SafeButton;screen;wait 2;"
			+ "click CoinGold;click CoinEmpty;screen;wait 2;click GridBack;wait 4;click DiaryGridDoor;wait 3;screen");
		Assert.Contains("The stars are aligned.", s[0]);
		Assert.Contains("The safe clicks open.", s[1]);
		Assert.Contains("The coins lie side by side.", s[2]);
		// The split removed "level ", so the screen begins with the level name. The grid close-up
		// opens directly on return.
		Assert.StartsWith("GridCloseUp", s[3]);
	}

	[Fact]
	public void PuzzleLockAndPinAreSolvedOnlyByTheRightMoves()
	{
		string[] s = Screens("click DiaryTableDoor;wait 3;click PuzzleTile2;click LockWheel1;click LockWheel2;click PinKey2;click PinKey1;screen;"
			+ "click PinDel;click PinKey1;click PinKey2;screen;wait 2;drag PuzzleTile1 0 -320;screen;wait 2;click LockWheel2;screen");
		Assert.DoesNotContain("The tiles", s[0]);
		Assert.DoesNotContain("The lock", s[0]);
		Assert.Contains("text pinInput: 21", s[0]);
		Assert.DoesNotContain("The drawer", s[0]);
		// The input shows 12 rather than 212, so PinDel emptied all of the earlier 21.
		Assert.Contains("text pinInput: 12", s[1]);
		Assert.Contains("The drawer slides open.", s[1]);
		Assert.Contains("The tiles fit together.", s[2]);
		Assert.Contains("The lock springs open.", s[3]);
	}
}
