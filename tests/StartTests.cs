/*
 * Runs Play on fresh data and checks the "screen" output mentions the Menu level, LoadButton
 * texture and menu sound.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void BootsToTheMainMenuAndRunsItsEntryScript()
	{
		string screen = Play.Run(Play.NewData(), "screen");
		Assert.Contains("level Menu", screen);
		Assert.Contains("texture LoadButton", screen);
		Assert.Contains("sound menu", screen);
	}
}
