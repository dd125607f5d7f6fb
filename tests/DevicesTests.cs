/*
 * Drives the Devices room through Play.Run with commands that send messages to objects, type into
 * fields, switch the network, set the battery and select a platform, then checks the whole log as
 * well as the screens. Screens splits the output on the room's level line, so each index from 1 is
 * one Devices screen and index 0 holds the log before the first. Tests that run twice on one data
 * string check what is kept between runs, such as the message already shown and the downloaded
 * screenplay.
 */
using System.Text.RegularExpressions;
using Xunit;

// The room behind the Hall's DoorDevices: More Apps, native functions, iCloud, screenplay update, battery and clock.
public class DevicesTests
{
	const string Room = "click NewGame;wait 2;click DoorDevices;wait 1;";

	/// <summary>
	/// Nothing is skipped and only Devices level lines split the output, so a screen printed in
	/// another room would join the piece before it.
	/// </summary>
	static string[] Screens(string output) { return output.Split("level Devices"); }

	[Fact]
	public void MoreAppsOpensFromTheServerOpensAStoreLinkAndClosesOrAlertsWhenOffline()
	{
		// The first TryToOpen, sent while the network is off, has to produce the connection alert;
		// the second opens the list, seen in [1], and [2] follows OpenLink on the cloned entry and
		// Close.
		string o = Play.Run(Play.NewData(), Room + "network off;send MoreApps TryToOpen;network on;send MoreApps TryToOpen;wait 1;screen;"
			+ "send AppInfo(Clone) OpenLink;send MoreApps Close;wait 1;screen");
		Assert.Contains("Android alert: Connection: The connection could not be established.", o);
		string[] s = Screens(o);
		foreach (string seen in new[] { "ui BundleName: Adventures", "ui AppName: The Sirius Case", "ui AppNote: A new chapter is out", "image AppIcon: icon_sirius",
			"ui AppName: Tower of Clocks", "ui BundleName: Puzzles", "ui AppName: Coin Puzzle" })
			Assert.Contains(seen, s[1]);
		// While the list is open, the More Games button text is absent; it is expected back in [2]
		// after Close.
		Assert.DoesNotContain("MoreAppsButtonText", s[1]);
		Assert.Contains("OpenURL market://details?id=com.example.sirius", o);
		Assert.DoesNotContain("AppName", s[2]);
		Assert.Contains("ui MoreAppsButtonText: More Games", s[2]);
	}

	[Fact]
	public void MoreAppsMessageShowsOnceAfterItsDelay()
	{
		string data = Play.NewData();
		// In the first run, [1] is taken on entry, before the message delay, and [2] three seconds
		// later, when the message is shown.
		string first = Play.Run(data, Room + "screen;wait 3;screen");
		Assert.DoesNotContain("MessageHeadline", Screens(first)[1]);
		Assert.Contains("ui MessageHeadline: New: The Sirius Case", Screens(first)[2]);
		Assert.Contains("ui MessageText: Solve the case on your phone.", Screens(first)[2]);
		// The second run reuses the data, so the message is only logged as already shown and does
		// not reach the screen.
		string again = Play.Run(data, Room + "wait 3;screen");
		Assert.Contains("Message: msg-sirius-1 wurde bereits angezeigt", again);
		Assert.DoesNotContain("MessageHeadline", Screens(again)[1]);
		// A LinuxPlayer run with fresh data must log no MoreAppsMessage error.
		string missing = Play.Run(Play.NewData(), Room + "wait 3;screen", "--platform LinuxPlayer");
		Assert.DoesNotContain("Error: MoreAppsMessage", missing);
	}

	[Fact]
	public void NativeFunctionsAnswerThroughTheJavaBridge()
	{
		// Screens: [1] after the alert is answered with button 1, [2] connectivity, [3] product
		// details, [4] buying, [5] consuming, [6] product list; the rest is checked in the whole
		// log o.
		string o = Play.Run(Play.NewData(), Room + "send NativeConnector ShowToast Hallo;send NativeConnector ShowAlertSpecial Weiter?;answer 1;screen;"
			+ "send NativeConnector CheckInternetConnectivity;screen;type NativeField premium;send NativeConnector GetProductDetails NativeField;screen;"
			+ "send NativeConnector BuyProduct NativeField;screen;send NativeConnector ConsumeProduct NativeField;screen;send NativeConnector GetProductInfos;screen;"
			+ "send NativeConnector OpenShopShowApp com.example.sirius;send NativeConnector OpenShopShowPub Example;send NativeConnector SocialShare Play it;"
			+ "type NativeField 1;send NativeConnector SetAchievement NativeField;send NativeConnector PlayServicesConnect;send NativeConnector SetAchievement NativeField;"
			+ "type NativeField 250;send NativeConnector SetLeaderboard NativeField;send NativeConnector ShowLeaderboard;"
			+ "send NativeConnector SetNotification Come back;send NativeConnector SetNotificationWithIcon bell;send NativeConnector SetAlarm");
		string[] s = Screens(o);
		Assert.Contains("Android toast: Hallo", o);
		Assert.Contains("Android alert: Mein Titel: Weiter? [No | Yes]", o);
		Assert.Contains("ui NativeText: Button #1 gedrückt", s[1]);
		Assert.Contains("ui NativeText: Internet verbunden? 1", s[2]);
		Assert.Contains("ui NativeText: premium,0", s[3]);
		Assert.Contains("ui NativeText: Error while buying!", s[4]);
		Assert.Contains("ui NativeText: Product consumed ?: 0", s[5]);
		Assert.Contains("ui NativeText: Bought products: ", s[6]);
		Assert.Contains("OpenURL market://details?id=com.example.sirius", o);
		Assert.Contains("OpenURL market://search?q=pub:Example", o);
		Assert.Contains("Android intent ACTION_SEND text/plain title=TITEL text=Play it", o);
		// SetAchievement is sent twice, once before PlayServicesConnect, but the achievement must
		// be logged once, and after the sign-in line.
		Assert.True(o.IndexOf("Social: local user signed in") < o.IndexOf("Social: achievement ACHIEVEMENT_ID_1 at 100%"));
		Assert.Single(Regex.Matches(o, "Social: achievement ACHIEVEMENT_ID_1"));
		// The leaderboard entry is expected on the line after the heading, indented by two spaces.
		Assert.Contains("Social: leaderboards\n  LEADERBOARD_ID 250", o);
		Assert.Contains("Android notification: : Come back", o);
		Assert.Contains("Android notification: : MessageTest icon bell", o);
		Assert.Contains("Android alarm set: Hallo", o);
		// The desktop run only has to get through these calls without a NativeConnector error.
		string desktop = Play.Run(Play.NewData(), Room + "send NativeConnector ShowToast Hallo;send NativeConnector ShowAlert Hallo;send NativeConnector ShowAlertSpecial Weiter?", "--platform desktop");
		Assert.DoesNotContain("Error: NativeConnector", desktop);
	}

	[Fact]
	public void ICloudPanelUploadsAndDownloadsThroughTheContainerOnIPhone()
	{
		// On IPhonePlayer: [0] holds the log of the Upload sent before Connect, [1] the second
		// Upload, [2] Download, [3] after the typed file names, then [4] to [6] the three battery
		// settings.
		string o = Play.Run(Play.NewData(), Room + "send iCloud Upload;send iCloud Connect;send iCloud Upload;screen;send iCloud Download;screen;"
			+ "type CloudField holiday;send iCloud Upload;send iCloud Download;type CloudField other;send iCloud Download;screen;"
			+ "battery 0.2;screen;battery 1;screen;battery 0.5 Charging;screen", "--platform IPhonePlayer");
		string[] s = Screens(o);
		Assert.Contains("NoCloudManager", s[0]);
		Assert.Contains("ui CloudText: Up: 1", s[1]);
		Assert.Matches("ui CloudText: .*2048_Logo2.jpg", s[2]);
		Assert.Contains("image CloudImage: 2048_Logo2", s[2]);
		Assert.Contains("iCloud: upload holiday.jpg", o);
		Assert.Matches("iCloud: download holiday.jpg to .*2048_Logo2.jpg", o);
		Assert.Contains("ui CloudText: 0", s[3]);
		// The expected textures are battery1 at 0.2, battery4 at 1, and battery2 together with the
		// Charging texture at 0.5 while charging.
		Assert.Contains("texture Battery: battery4", s[1]);
		Assert.Contains("ui MessageIndicatorText: New games!", s[3]);
		Assert.Contains("texture Battery: battery1", s[4]);
		Assert.Contains("texture Battery: battery4", s[5]);
		Assert.DoesNotContain("texture Charging", s[5]);
		Assert.Contains("texture Battery: battery2", s[6]);
		Assert.Contains("texture Charging", s[6]);
	}

	[Fact]
	public void DownloadSpPatchesTheRunningScriptsAndTheUpdateIsReadAfterARestart()
	{
		string data = Play.NewData();
		// a download while offline keeps the saved update; the new game after the finish starts from the update (more rows than the shipped one)
		string[] s = Screens(Play.Run(data, Room + "click Sign;screen;click DownloadSP;wait 1;click Sign;screen;network off;click DownloadSP;wait 1;network on;"
			+ "click DoorHall;wait 1;click DoorCommands;wait 1;click DoorScenes;wait 3;click Finish;wait 3;" + Room + "click Sign;screen"));
		Assert.DoesNotContain("sound click", s[1]);
		Assert.Contains("sound click", s[2]);
		Assert.Contains("sound click", s[3]);
		// A third run on the same data must log that it loads from the update and still play the
		// click sound on Sign.
		string again = Play.Run(data, Room + "click Sign;screen");
		Assert.Contains("Load From Update", again);
		Assert.Contains("sound click", Screens(again)[1]);
	}

	[Fact]
	public void UpdateScreenPlayReloadsTheDownloadedScreenplay()
	{
		// [1] is Sign after DownloadSPFile alone, without the sound, and [2] Sign after
		// UpdateScreenPlay, with it.
		string[] s = Screens(Play.Run(Play.NewData(), Room + "click DownloadSPFile;wait 1;click Sign;screen;click UpdateScreenPlay;click Sign;screen"));
		Assert.DoesNotContain("sound click", s[1]);
		Assert.Contains("sound click", s[2]);
	}

	[Fact]
	public void BatteryAndClockFollowTheArrowKeysOffTheIPhone()
	{
		// [1] is taken on entry, [2] after three UpArrow keys and [3] after two DownArrow keys;
		// the clock must show two digits on each side of the colon.
		string[] s = Screens(Play.Run(Play.NewData(), Room + "screen;key UpArrow;key UpArrow;key UpArrow;screen;key DownArrow;key DownArrow;screen"));
		Assert.Contains("texture Battery: battery0", s[1]);
		Assert.Matches(@"text Clock: \d\d:\d\d", s[1]);
		Assert.Contains("texture Battery: battery1", s[2]);
		Assert.Contains("texture Battery: battery0", s[3]);
	}
}
