/*
 * Drives the example program end to end: each test starts it on a scene through Example.Run with a
 * script of host commands, then checks the text it printed, mostly the dumps after each "screen"
 * command that Example.Screens cuts out. Scripts are built from fixed sequences such as FullShot
 * and PotCueBall, which Commands splices in, and BallAt reads a ball's position from a dump. Every
 * run also fails if anything was logged as an error.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests {
	/// <summary>Holds the shoot button for 10 frames, pulling the cue back to 1.4, and releases it over the button.</summary>
	static readonly string[] FullShot = { "mouse Shoot", "down 0", "frames 10", "up 0" };
	/// <summary>Turns the view from the table's length to the corner pocket behind the cue ball and shoots.</summary>
	static readonly string[] PotCueBall = { "mouse 300 400", "down 0", "axis 9 0", "up 0", "mouse Shoot", "down 0", "frames 10", "up 0" };

	/// <summary>
	/// Each part is either a string[] that is spliced in or a single string; any other type fails
	/// the cast. For example, Commands("a", FullShot, "b") gives six commands.
	/// </summary>
	static string[] Commands (params object[] parts) {
		return parts.SelectMany (part => part as string[] ?? new[] { (string)part }).ToArray ();
	}

	/// <summary>
	/// The regex takes the three numbers after "ball NAME at (" on one line, and parses them with
	/// the invariant culture so they parse the same way under any locale; a ball missing from the
	/// dump fails the test.
	/// </summary>
	static float[] BallAt (string screen, string ball) {
		Match m = Regex.Match (screen, "ball " + ball + @" at \((.+), (.+), (.+)\)");
		Assert.True (m.Success, ball + " is not on the table");
		return new[] { 1, 2, 3 }.Select (i => float.Parse (m.Groups [i].Value, CultureInfo.InvariantCulture)).ToArray ();
	}

	[Fact]
	public void DragTurnsTheViewAndTheShotPushesWithTheCuePullThenTheTurnPasses () {
		string output = Example.Run ("TwoPlayers", Commands ("mouse 300 400", "down 0", "axis 6 0", "up 0", FullShot, "frames 400", "screen"));
		string screen = Example.Screens (output) [0];
		float[] ball = BallAt (screen, "Ball Main");
		// The ball starts at (-2.5, 0.15, 0), as the cancelled-shot test shows, so an unchanged x
		// to two places means the shot ran along z only.
		Assert.Equal (-2.5f, ball [0], 2);
		// 400 * |2.45 - 1.4| = 420 for one 0.02 s step gives 8.4 units/s; drag 1 stops it after 8.4 units,
		// less the share of the push that pointed down the camera's slope onto the ball.
		Assert.InRange (ball [2], -8.3f, -8.1f);
		// The test reads the passed turn from the dump as exactly two lines beginning "turn at
		// (573,".
		Assert.Equal (2, Regex.Matches (screen, @"turn at \(573,").Count);
	}

	[Fact]
	public void RightDragMovesTheCueTipWithinItsBoundsAndTurnsTheShot () {
		string[] far = Commands ("mouse 300 400", "down 0", "axis 6 0", "up 0", "down 1", "axis 80 0", "frames 10", "up 1", FullShot, "frames 20", "screen");
		float[] tipAtBound = BallAt (Example.Screens (Example.Run ("TwoPlayers", far)) [0], "Ball Main");
		// Entry 5 is the right-drag "axis 80 0". Swapping in 0.8 and getting the same final
		// position means both drags leave the tip at the same place, the bound.
		far [5] = "axis 0.8 0";
		float[] tipAtEdge = BallAt (Example.Screens (Example.Run ("TwoPlayers", far)) [0], "Ball Main");
		// Above -2.2 means the ball left its starting x of -2.5, so moving the tip turned the shot
		// sideways.
		Assert.True (tipAtBound [0] > -2.2f, "the shot did not turn");
		Assert.Equal (tipAtEdge, tipAtBound);
	}

	[Fact]
	public void ReleasingOffTheShootButtonCancelsTheShot () {
		string output = Example.Run ("TwoPlayers", Commands ("mouse Shoot", "down 0", "frames 45", "mouse 300 400", "up 0", "frames 100", "screen",
			"mouse 300 400", "down 0", "axis 6 0", "up 0", FullShot, "frames 400", "screen"));
		string[] screens = Example.Screens (output);
		// The text before the first "screen" covers the cancelled press, and no camera sound may
		// appear in it.
		Assert.DoesNotContain ("sound: Camera", output.Substring (0, output.IndexOf ("> screen")));
		Assert.Equal (new[] { -2.5f, 0.15f, 0f }, BallAt (screens [0], "Ball Main"));
		// The next press pulls the cue back from the start, so the shot is a full one.
		Assert.InRange (BallAt (screens [1], "Ball Main") [2], -8.3f, -8.1f);
	}

	[Fact]
	public void APottedBallScoresForThePlayerOnTurnWhoKeepsIt () {
		// The cue ball is potted and placed behind ball 1, which the cheat puts on the spot, in line with the far corner pocket.
		string output = Example.Run ("TwoPlayers", Commands (PotCueBall, "frames 300", "hold C", "key O", "release C", "click 428.2 315.9",
			"mouse 300 400", "down 0", "axis 6 0", "up 0", FullShot, "frames 300", "screen"));
		string screen = Example.Screens (output) [0];
		Assert.DoesNotContain ("ball Ball 1 ", screen);
		Assert.Contains ("text GUIText \"0\" at (500, 668)", screen);
		Assert.Contains ("text GUIText \"1\" at (580, 668)", screen);
		Assert.Equal (2, Regex.Matches (screen, @"turn at \(573,").Count);
		Assert.Contains ("text GUIText \"Player 1\" at (495, 700)", screen);
		Assert.Contains ("texture GUITexture force at (16, 683, 272x16)", screen);
	}

	[Fact]
	public void APottedCueBallIsPlacedByClickOnFreeTableOnly () {
		// The script hovers over the table, waits, clicks once at a point the test expects to be
		// refused, and then once at a point it expects to be accepted. It takes a dump after each
		// of these steps.
		string[] screens = Example.Screens (Example.Run ("TwoPlayers", Commands (PotCueBall, "frames 30", "mouse 540 360", "screen", "frames 60", "screen",
			"click 664.7 360", "screen", "click 428.2 315.9", "frames 1", "screen")));
		Assert.Contains ("light RGBA(1, 0.5, 0, 1)", screens [0]);
		Assert.DoesNotContain ("force", screens [0]);
		Assert.Contains ("light RGBA(0, 1, 0, 1)", screens [1]);
		Assert.Contains ("light RGBA(1, 0, 0, 1)", screens [2]);
		// A cue ball still below -4.5 in x after the refused click has not been placed there.
		Assert.True (BallAt (screens [2], "Ball Main") [0] < -4.5f);
		// The position is rounded to two places before comparing, since it is derived from a click
		// point.
		Assert.Equal (new[] { -1.79f, 0.15f, -0.71f }, BallAt (screens [3], "Ball Main").Select (v => (float)System.Math.Round (v, 2)));
		Assert.DoesNotContain ("model Graphics", screens [3]);
		Assert.Contains ("texture GUITexture force", screens [3]);
	}

	[Fact]
	public void TheComputerPlacesThePottedCueBallAndShootsAtABall () {
		string output = Example.Run ("Menu", Commands ("click Button With Computer", "frames 1", PotCueBall, "frames 250", "screen"));
		Assert.Contains ("text GUIText \"Computer\"", output);
		// The computer's moves must log, one after another, the CamPos sound, a "Ball N" line and
		// then the Camera sound.
		Assert.Matches (@"sound: CamPos\nBall \d+\nsound: Camera\n", output);
	}

	[Fact]
	public void TheWinPanelNamesTheWinnerAndItsButtonsReplayOrGoToTheMenu () {
		// Every command is a plain string, so the list is passed straight to Run without Commands.
		// "pref Language 1" switches the second win panel to Russian text, and Alpha1 or Alpha2
		// with C held gives the win to player 1 or 2 with a score of 15.
		string output = Example.Run ("TwoPlayers", "hold C", "key Alpha1", "release C", "screen", "click Button Replay", "frames 1",
			"pref Language 1", "hold C", "key Alpha2", "release C", "screen", "click Button Menu");
		string[] screens = Example.Screens (output);
		Assert.Contains ("text GUIText \"Player 1 win!\"", screens [0]);
		Assert.Contains ("text GUIText \"Player 1 score: 15\\nPlayer 2 score: 0\"", screens [0]);
		Assert.DoesNotContain ("ball ", screens [0]);
		Assert.Contains ("text GUIText \"Player 2 победил!\"", screens [1]);
		Assert.Contains ("text GUIText \"Счёт Player 1: 0\\nСчёт Player 2: 15\"", screens [1]);
		Assert.Contains ("> click Button Replay\nLoading level 1 (TwoPlayers)", output);
		Assert.Contains ("> click Button Menu\nLoading level 0 (Menu)", output);
	}

	[Fact]
	public void EscapeRemovesTheBannerShownAtTheStartAndLoadsTheMenu () {
		string output = Example.Run ("Menu", "click Button Two Players", "key Escape");
		// The exact text pins the order: the banner is removed before the Menu level loads.
		Assert.Contains ("AdMob banner shown: admob-banner-unit\n> key Escape\nAdMob banner removed: admob-banner-unit\nLoading level 0 (Menu)\n", output);
	}

	[Fact]
	public void CheatsWorkOnlyWhileCIsHeld () {
		string[] screens = Example.Screens (Example.Run ("TwoPlayers", "key P", "key I", "screen", "hold C", "key I", "release C", "frames 100", "screen",
			"hold C", "key P", "release C", "screen"));
		Assert.DoesNotContain ("model Graphics", screens [0]);
		Assert.Contains ("texture GUITexture force at (16, 683, 0x16)", screens [0]);
		Assert.Contains ("texture GUITexture force at (16, 683, 650.08x16)", screens [1]);
		Assert.Contains ("model Graphics", screens [2]);
		Assert.DoesNotContain ("force", screens [2]);

		// S with C held, 5 frames into a shot, must freeze the ball: its position is the same 50
		// frames later, and x above -2.4 shows it had already moved.
		string[] stopped = Example.Screens (Example.Run ("TwoPlayers", Commands (FullShot, "frames 5", "hold C", "key S", "release C", "screen", "frames 50", "screen")));
		Assert.Equal (BallAt (stopped [0], "Ball Main"), BallAt (stopped [1], "Ball Main"));
		Assert.True (BallAt (stopped [1], "Ball Main") [0] > -2.4f);
	}

	[Fact]
	public void BallsThatTouchPlayTheirImpactAtAVolumeFromTheirSpeed () {
		// Each impact prints its volume. The cue ball's rounds to 0 and ball 1's to 0.04, and no
		// volume may be negative.
		string output = Example.Run ("TwoPlayers", Commands (FullShot, "frames 100"));
		Assert.Contains ("sound: Ball Main impact volume 0\n", output);
		Assert.Contains ("sound: Ball 1 impact volume 0.04\n", output);
		Assert.DoesNotContain ("volume -", output);
	}
}
