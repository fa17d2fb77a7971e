using Xunit;

public class MenuTests {
	[Fact]
	public void MainButtonsOpenSettingsAndDevelopersGoBackStartGamesAndQuit () {
		string[] screens = Example.Screens (Example.Run ("Menu", "click Button Settings", "screen", "click Button Back", "screen",
			"click Button Developers", "screen", "click Button Back", "click Button Exit"));
		Assert.Contains ("texture Change Name 1 button", screens [0]);
		Assert.DoesNotContain ("Button Settings", screens [0]);
		Assert.Contains ("texture Button Settings", screens [1]);
		Assert.DoesNotContain ("Change Name 1", screens [1]);
		Assert.Contains ("texture Developers developers", screens [2]);
		Assert.DoesNotContain ("Button Exit", screens [2]);
		Assert.EndsWith ("Application.Quit\n", Example.Run ("Menu", "click Button Exit", "frames 5"));

		Assert.Contains ("text GUIText \"Computer\"", Example.Run ("Menu", "click Button With Computer", "frames 1", "screen"));
		Assert.Contains ("text GUIText \"Player 2\"", Example.Run ("Menu", "click Button Two Players", "frames 1", "screen"));
	}
}
