/*
 * Drives the main menu and its panels through whole runs of the game, each on a fresh data folder,
 * and checks the printed screens. Several tests run the game twice on the same folder, so the
 * second run starts from what the first stored: chapter progress, volumes, subtitles and
 * languages. Multi-screen output is split on "level ", so index 0 holds what came before the first
 * screen and index 1 the first printed one. The speech pack test instead boots the game inside
 * this process, in a load context of its own, so it can change static fields of the payment queue
 * between two batches of commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

public class MenuTests
{
	// From the main menu into the Cinema, whose Calendar finishes chapter 1 (setProgress(1) and the chapter-end line).
	const string FinishChapter1 = "click NewGame;wait 1;click DoorCinema;wait 2;click Calendar;";

	[Fact]
	public void ChapterAndCinemaButtonsFollowTheSavedProgress()
	{
		// The first run prints its only screen before the Calendar finishes chapter 1, so that
		// screen must still lack the chapter and cinema buttons; the second run on the same folder
		// reads the saved progress and shows them.
		string data = Play.NewData();
		string first = Play.Run(data, "screen;" + FinishChapter1 + "wait 1");
		Assert.DoesNotContain(": Chapter1", first);
		Assert.DoesNotContain("CinemaButton", first);
		// Clicking Chapter1 lands in the Hall, while Chapter2 stays absent with only chapter 1
		// finished.
		string after = Play.Run(data, "screen;click Chapter1;wait 1;screen");
		Assert.Contains("texture 62: Chapter1", after);
		Assert.Contains("texture CinemaButton", after);
		Assert.DoesNotContain(": Chapter2", after);
		Assert.Contains("level Hall", after);
	}

	[Fact]
	public void OptionsChangeVolumesAndSubtitlesKeptAfterBackAndSwitchTabsInGame()
	{
		string data = Play.NewData();
		// After MusicMinus the music bars end at 3, and after two SoundPlus clicks the sound bars
		// reach 5; with subtitles toggled, the chapter-end line in the Cinema prints no TextPanel
		// text. The trailing newline in the volume check rules out longer numbers such as 0.25.
		string menu = Play.Run(data, "click MOptionsButton;click MusicMinus;click SoundPlus;click SoundPlus;click SubtitlesCheck;screen;click BackButton;" + FinishChapter1 + "screen");
		Assert.Contains("panel PanelMOptions", menu);
		Assert.Contains("MusicBar3", menu);
		Assert.DoesNotContain("MusicBar4", menu);
		Assert.Contains("SoundBar5", menu);
		Assert.DoesNotContain("text TextPanel:", menu);
		Assert.Contains("sound menu volume 0.2\n", menu);
		// The second run's screens are, in order: the main options with the stored bars and no
		// subtitle check mark, the Hall after MenuButton0, the in-game options, and the load/save
		// panel reached through ToLoadButton.
		string[] again = Play.Run(data, "click MOptionsButton;screen;click BackButton;click NewGame;wait 1;click OptionsButton;click MenuButton0;screen;click OptionsButton;screen;click ToLoadButton;screen").Split("level ");
		Assert.Contains("MusicBar3", again[1]);
		Assert.DoesNotContain("MusicBar4", again[1]);
		Assert.Contains("SoundBar5", again[1]);
		Assert.DoesNotContain("SubtitlesCheckMark", again[1]);
		// the load/save panel's button is off the screen until the menu button opens the panel; in the Hall its buttons and
		// the options' bars and boxes are on the screen
		Assert.Contains("no visible object OptionsButton", again[1]);
		Assert.Contains("texture OptionsButton", again[2]);
		Assert.Contains("texture LoadSaveBackButton", again[2]);
		Assert.Contains("panel PanelOptionsGUI", again[3]);
		Assert.Contains("texture GameMusicBar3", again[3]);
		Assert.DoesNotContain("GameMusicBar4", again[3]);
		Assert.Contains("texture GameSubtitlesCheck", again[3]);
		Assert.Contains("panel PanelInGameLoadSave", again[4]);
		Assert.DoesNotContain("panel PanelOptions", again[4]);
		// the saved sound level is applied at the start
		Assert.Contains("sound portrait volume 0.33", Play.Run(data, "click NewGame;wait 1;hold Portrait 0.7;wait 0.6;screen"));
	}

	[Fact]
	public void ChosenTextAndSpeechLanguagesGiveTheNextLineAndLabels()
	{
		string data = Play.NewData();
		// One TextLanguage click and two SpeechLanguage clicks: menu[1] shows a download button
		// after the first speech choice and menu[2] none after the second, and the chapter-end
		// line then comes out in the chosen text language with its clip end1.
		string[] menu = Play.Run(data, "click MOptionsButton;click TextLanguage;click SpeechLanguage;screen;click SpeechLanguage;screen;click BackButton;" + FinishChapter1 + "screen").Split("level ");
		Assert.Contains("texture DownloadButton", menu[1]);
		Assert.DoesNotContain("DownloadButton", menu[2]);
		Assert.Contains("text TextPanel: Kapitel 1 ist geschafft.", menu[3]);
		Assert.Contains("sound end1", menu[3]);
		// A later run that only prints a screen shows the main menu label in the chosen text
		// language, so the choice outlives the run.
		Assert.Contains("text 61: Neues Spiel", Play.Run(data, "screen"));
	}

	[Fact]
	public void SpeechPackIsBoughtThroughStoreKitOnlyWhenPaid()
	{
		// store is a second empty folder that the payment queue is later pointed at to find packs;
		// pack is the product id added to the purchased set.
		string data = Play.NewData(), store = Play.NewData(), pack = "com.example.adventure.speech_ru";
		InProcess game = new InProcess(data, "IPhonePlayer");
		// With no purchase recorded, the download shows an error texture and the language
		// requester, and no pack file reaches the data folder.
		string unpaid = game.Do("click MOptionsButton;click SpeechLanguage;click DownloadButton;send DownloadButton StartDownload;click BackButton;screen");
		Assert.Contains("texture LocaError", unpaid);
		Assert.Contains("texture LanguageRequester", unpaid);
		Assert.False(File.Exists(Path.Combine(data, "loca_ru.unity3d")));
		// A zip holding one speech clip, named after the product with the .unity3d ending, is
		// placed in the store folder for the paid download.
		using (var zip = System.IO.Compression.ZipFile.Open(Path.Combine(store, pack + ".unity3d"), System.IO.Compression.ZipArchiveMode.Create))
			System.IO.Compression.ZipFileExtensions.CreateEntryFromFile(zip, Path.Combine(Host.RepoRoot(), "002_part/Resources/Localization/ge/speech/end1.wav"), "end1.wav");
		// The type is looked up through this load context, so the static fields written here are
		// the ones the booted game reads.
		Type queue = game.Type("U3DXT.iOS.Native.StoreKit.SKPaymentQueue");
		((HashSet<string>)queue.GetField("Purchased").GetValue(null)).Add(pack);
		queue.GetField("ContentFolder").SetValue(null, store);
		// After the purchase the pack lands in the data folder as loca_ru.unity3d, the download
		// button goes, and the chapter-end clip end1 plays.
		string paid = game.Do("click DownloadButton;send DownloadButton StartDownload;click BackButton;" + FinishChapter1 + "screen");
		Assert.True(File.Exists(Path.Combine(data, "loca_ru.unity3d")));
		Assert.DoesNotContain("DownloadButton", paid);
		Assert.Contains("sound end1", paid);
	}

	[Fact]
	public void CreditsRollAndTheMenuReturnsOnBackOrAtTheirEnd()
	{
		// s[3] follows three seconds of waiting with no Back click, so the credits end by
		// themselves and the menu with its credits button returns.
		string[] s = Play.Run(Play.NewData(), "click CreditsButton;screen;click BackButton;screen;click CreditsButton;wait 3;screen").Split("level ");
		Assert.Contains("panel PanelCredits", s[1]);
		Assert.DoesNotContain("texture CreditsButton", s[1]);
		Assert.DoesNotContain("PanelCredits", s[2]);
		Assert.Contains("texture CreditsButton", s[2]);
		Assert.DoesNotContain("PanelCredits", s[3]);
		Assert.Contains("texture CreditsButton", s[3]);
	}

	[Fact]
	public void CinemaListsItsFilmsAndPlaysOne()
	{
		string data = Play.NewData();
		// This run only finishes chapter 1, so the next run on the same folder finds the cinema
		// button unlocked.
		Play.Run(data, FinishChapter1 + "wait 1");
		// Clicking Video1 prints chapter1.ogv; three seconds later the video is gone and the
		// cinema panel is shown again.
		string[] s = Play.Run(data, "click CinemaButton;screen;click Video1;screen;wait 3;screen").Split("level ");
		Assert.Contains("panel PanelCinema", s[1]);
		Assert.Contains("texture 66: Video1", s[1]);
		Assert.Contains("texture 68: Video3", s[1]);
		Assert.Contains("video chapter1.ogv", s[2]);
		Assert.DoesNotContain("video ", s[3]);
		Assert.Contains("panel PanelCinema", s[3]);
	}

	// The start inside this test process, in a load context of its own (fresh static state), so that the test
	// can set what a stand-in holds (a purchase) between typed commands.
	sealed class InProcess : AssemblyLoadContext
	{
		/// <summary>
		/// The Host type of the Example assembly as loaded in this context; every command goes
		/// through its static methods.
		/// </summary>
		readonly Type host;
		/// <summary>
		/// Receives everything the game prints; Do clears it first so each call returns only its
		/// own output.
		/// </summary>
		readonly StringWriter screen = new StringWriter();

		public InProcess(string data, string platform)
		{
			// Loading Example here brings Game and Stubs into this context through Load, so their
			// statics start fresh and stay apart from the default context.
			host = LoadFromAssemblyName(new AssemblyName("Example")).GetType("Host");
			// Out is set before Boot so that output printed while booting is captured too.
			host.GetField("Out").SetValue(null, screen);
			// Boot takes the platform, a 1024x768 screen and the data folder; the platform value
			// is parsed from the enum type of this context, because a type loaded in another
			// context would not match the parameter.
			host.GetMethod("Boot").Invoke(null, new[] { Enum.Parse(Type("UnityEngine.RuntimePlatform"), platform), 1024, 768, data });
		}

		protected override Assembly Load(AssemblyName name)
		{
			// Only these three assemblies are loaded from the test output folder into this
			// context; null for any other lets the default context supply it, shared with the
			// test.
			return name.Name is "Example" or "Game" or "Stubs" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
		}

		/// <summary>
		/// Stubs is searched before Game; First throws when neither defines the name.
		/// </summary>
		public Type Type(string name) { return new[] { "Stubs", "Game" }.Select(a => LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null); }

		public string Do(string commands)
		{
			screen.GetStringBuilder().Clear();
			// Each command is invoked separately, in order, on the calling thread; an exception
			// thrown by Command reaches the test wrapped in a TargetInvocationException.
			foreach (string c in commands.Split(';')) host.GetMethod("Command").Invoke(null, new object[] { c });
			return screen.ToString();
		}
	}
}
