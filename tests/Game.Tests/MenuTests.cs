using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_BootFadesThroughIntroToTheMainMenu()
	{
		string boot = Play.NewGame();
		Assert.Contains("--- FirstLoads ---", boot);
		string shown = Play.Run("wait 4");
		Assert.Contains("--- Intro ---", shown);
		shown = Play.Run("key Escape", "wait 25");
		Assert.Contains("--- MainMenu ---", shown);
		foreach (string b in new[] { "[Career]", "[Hall of fame]", "[Options]", "[Credits]", "[Exit]" }) {
			Assert.Contains(b, Game.Screen());
		}
	}
}
