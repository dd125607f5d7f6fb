/*
 * Drives the game through Play.Run with a semicolon-separated list of commands (click, wait,
 * screen, key, answer) on a data string from Play.NewData, then asserts on the printed output.
 * Most tests enter the cinema with Enter and read their screens through Screens, indexing them in
 * the order the screen commands appear in the script. A test that calls Play.Run twice with one
 * data string checks what the second run sees of the first, and a third argument to Play.Run
 * selects another platform.
 */
using System.Linq;
using Xunit;

// The cinema room (Hall door DoorCinema): cut-scene videos, pause, texture videos, the in-game menu and back key,
// progress, rating, store links and ads.
public class CinemaTests
{
	/// <summary>
	/// Every test except the inventory one starts with this, so the commands after it act inside
	/// the cinema room once the two waits have passed.
	/// </summary>
	const string Enter = "click NewGame;wait 1;click DoorCinema;wait 2;";

	// The printed screens of a run, in order (the text after each "level" line).
	static string[] Screens(string output)
	{
		// The piece before the first "\nlevel " is the log before any screen, so it is skipped and
		// [0] is the first screen command; for "boot\nlevel A\nlevel B" the result is ["A", "B"],
		// each piece also carrying the log lines up to the next screen.
		return output.Split("\nlevel ").Skip(1).ToArray();
	}

	[Fact]
	public void CutSceneVideoShowsTimedSubtitlesThenTheScriptGoesOn()
	{
		// Screens in order: [0] right after the Projector click, [1] one second later, [2] after a
		// second more when the video has ended, [3] right after the Dubbed click, [4] one and a
		// half seconds after that.
		string[] s = Screens(Play.Run(Play.NewData(), Enter + "click Projector;screen;wait 1;screen;wait 1;screen;wait 1;click Dubbed;screen;wait 1.5;screen"));
		Assert.Contains("video intro.ogv", s[0]);
		Assert.Contains("sound intro", s[0]);
		Assert.Contains("text TextPanel: Welcome to the cinema.", s[0]);
		Assert.Contains("text SpeakerText: Narrator", s[0]);
		// The menu button stays hidden while the cut scene plays and is expected back in [4], once
		// the dubbed video is over.
		Assert.DoesNotContain("MenuButton0", s[0]);
		Assert.Contains("text TextPanel: Enjoy the show.", s[1]);
		Assert.DoesNotContain("video", s[2]);
		Assert.Contains("The film is over.", s[2]);
		Assert.Contains("sound dubbed", s[3]);
		Assert.DoesNotContain("video", s[4]);
		Assert.Contains("texture MenuButton0", s[4]);
	}

	[Fact]
	public void PauseHoldsTheVideoContinueAndPlayResumeItSkipEndsIt()
	{
		// [0] is taken three seconds into the pause, so the missing intro sound shows that the
		// wait did not move playback on; [1] follows VideoContinueButton, [2] PlayButton, and [3]
		// VideoSkipButton.
		string[] s = Screens(Play.Run(Play.NewData(), Enter + "click Projector;click PauseButton;wait 3;screen;click VideoContinueButton;screen;"
			+ "click PauseButton;click PlayButton;screen;click PauseButton;click VideoSkipButton;screen"));
		Assert.Contains("texture VideoContinueButton", s[0]);
		Assert.Contains("texture VideoSkipButton", s[0]);
		Assert.Contains("texture PlayButton", s[0]);
		Assert.DoesNotContain("sound intro", s[0]);
		// Both ways of resuming must give the same screen: sound and video back, pause button
		// shown, and the pause buttons hidden.
		foreach (string resumed in new[] { s[1], s[2] })
		{
			Assert.Contains("sound intro", resumed);
			Assert.Contains("video intro.ogv", resumed);
			Assert.Contains("texture PauseButton", resumed);
			Assert.DoesNotContain("VideoContinueButton", resumed);
		}
		Assert.DoesNotContain("video", s[3]);
		Assert.DoesNotContain("sound intro", s[3]);
		Assert.Contains("The film is over.", s[3]);
	}

	[Fact]
	public void TextureVideosPlayAndStopOnTheirObjects()
	{
		// The TVSwitch click must stop only the television's video, while the poster's video keeps
		// playing in [1].
		string[] s = Screens(Play.Run(Play.NewData(), Enter + "click Television;click Poster;screen;click TVSwitch;screen"));
		Assert.Contains("video tv.ogv", s[0]);
		Assert.Contains("video poster.ogv", s[0]);
		Assert.DoesNotContain("video tv.ogv", s[1]);
		Assert.Contains("video poster.ogv", s[1]);
	}

	[Fact]
	public void InGameMenuPausesPlayAndBackKeyShowsTheQuitRequester()
	{
		// [0] is after the menu and Trailer clicks, [1] after the load/save back button, [2] after
		// the second Trailer click, and [3] after two seconds and the Escape key.
		string output = Play.Run(Play.NewData(), Enter + "click MenuButton0;click Trailer;screen;click LoadSaveBackButton;screen;click Trailer;screen;wait 2;key Escape;screen");
		string[] s = Screens(output);
		Assert.Contains("Upsight content request: LoadSave", output);
		Assert.Contains("panel PanelInGameLoadSave", s[0]);
		Assert.DoesNotContain("MenuButton0", s[0]);
		Assert.DoesNotContain("video", s[0]);
		Assert.DoesNotContain("panel", s[1]);
		Assert.Contains("texture MenuButton0", s[1]);
		Assert.Contains("video trailer.ogv", s[2]);
		Assert.Contains("texture QuitRequester", s[3]);
	}

	[Fact]
	public void ProgressIsKeptRatingIsAskedOnceStoreLinksAndAdsGoOut()
	{
		string data = Play.NewData();
		string first = Play.Run(data, Enter + "click Calendar;wait 3;click RatingBox;screen;answer 1;click RatingBox;click AppStoreSign;click GooglePlaySign;click AdBoard");
		Assert.Contains("alert Rate this game: Do you enjoy the game? Please rate it in the store. [No | Yes]", first);
		// Splitting on a text gives one piece more than it has occurrences, so this expects
		// exactly two market links in the whole run.
		Assert.Equal(2, first.Split("OpenURL market://details?id=com.example.adventure").Length - 1);
		// Only one Android alert line may appear, although RatingBox is clicked again after the
		// rating is answered with answer 1.
		Assert.Single(first.Split('\n'), l => l.StartsWith("Android alert: "));
		Assert.Contains("OpenURL https://itunes.apple.com/app/id123456789", first);
		Assert.Contains("Upsight content request: cinema", first);
		// The same data string is reused, so this run sees what the first one kept; the leading
		// screen is printed before the new game, and a rating request must not come back.
		string second = Play.Run(data, "screen;" + Enter + "click RatingBox");
		Assert.Contains(": Chapter1", Screens(second)[0]);
		Assert.DoesNotContain("Android alert", second);
	}

	[Fact]
	public void SubtitlesOfOneVideoDoNotCarryIntoTheNext()
	{
		// The Projector is clicked again three seconds after the first click, and the new video
		// has to show its own first subtitle without an error in the log.
		string output = Play.Run(Play.NewData(), Enter + "click Projector;wait 3;click Projector;screen");
		Assert.Contains("text TextPanel: Welcome to the cinema.", Screens(output)[0]);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void WithoutTheAndroidBridgeRatingIsNotAskedAndStoreLinksOpenTheWebPage()
	{
		// The third argument switches the run to the desktop platform, so the Google Play sign is
		// expected to open the web address rather than the market link.
		string output = Play.Run(Play.NewData(), Enter + "click RatingBox;click GooglePlaySign;key Escape;screen", "--platform desktop");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.adventure", output);
		Assert.DoesNotContain("Alert", output);
		Assert.DoesNotContain("QuitRequester", output);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void BackKeyClosesTheOpenInventoryBeforeItAsksToQuit()
	{
		// Here the output is split on "level " without skipping anything, so [0] is the log before
		// the first screen and [1] is the first Escape's screen, where the basket's inventory is
		// closed but no quit requester is shown yet.
		string[] s = Play.Run(Play.NewData(), "click NewGame;wait 1;click StoreDoor;wait 3;click Basket;key Escape;screen;key Escape;screen").Split("level ");
		Assert.DoesNotContain("InvArea", s[1]);
		Assert.DoesNotContain("QuitRequester", s[1]);
		Assert.Contains("texture QuitRequester", s[2]);
	}
}
