/*
 * Drives a Game from TestGame.Make through PlayerLoop's pause, focus and step calls, then reads
 * the pause time, the rewards flag, the sleep timeout, the back flag and a TestStage's call
 * record.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Pause and resume (OnApplicationPause, then Update's HandleAppPause) and the back button. A
/// pause's server message and save stop at the server communications, whose type initializer
/// reads the pool; the pause time and flags are set before.
/// </summary>
public class PauseTests : EngineTest
{
	[Fact]
	public void AResumeAfterAnHourAwayAsksForRewardsAndUpdates()
	{
		TestGame game = TestGame.Make();
		PlayerLoop.Step();
		game.SharedState.CheckForRewardsAndUpdates = false;

		PlayerLoop.Pause(true);
		Assert.Equal(DateTime.Now, game.SharedState.TimeOnPause, TimeSpan.FromSeconds(5));
		// Backdated two hours, past the hour the resume looks for.
		game.SharedState.TimeOnPause = DateTime.Now.AddHours(-2);
		// Zeroed so the next assert shows that the resume restored the system setting.
		Screen.sleepTimeout = 0;
		PlayerLoop.Pause(false);
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
		// The rewards check and the new pause time come from Update's handling, not from the
		// resume itself.
		PlayerLoop.Step();
		Assert.True(game.SharedState.CheckForRewardsAndUpdates);
		Assert.Equal(DateTime.Now, game.SharedState.TimeOnPause, TimeSpan.FromSeconds(5));
	}

	[Fact]
	public void AResumeWithoutAPauseIsIgnored()
	{
		TestGame game = TestGame.Make();
		PlayerLoop.Step();
		game.SharedState.CheckForRewardsAndUpdates = false;
		DateTime away = DateTime.Now.AddHours(-2);
		game.SharedState.TimeOnPause = away;

		// A resume with no pause before it, so neither the flag nor the time may change.
		PlayerLoop.Pause(false);
		PlayerLoop.Step();
		Assert.False(game.SharedState.CheckForRewardsAndUpdates);
		Assert.Equal(away, game.SharedState.TimeOnPause);
	}

	[Fact]
	public void WhileAPurchaseStallsKeysAreIgnoredAndBackIsHeldButTheStageRuns()
	{
		TestGame game = TestGame.Make();
		TestStage map = TestStage.Make("Map");
		game.C("Map");
		// Three steps give only two updates: the first comes in the frame of the stage change,
		// which Update skips.
		PlayerLoop.Step();

		// The stall from TestGame.Make makes Update ignore the key.
		Input.SetKey(KeyCode.Escape, true);
		PlayerLoop.Step();
		Input.SetKey(KeyCode.Escape, false);
		Assert.False(game.BackPressed);

		// Sets the flag directly, without the key path.
		game.OnBackPressed();
		PlayerLoop.Step();
		Assert.True(game.BackPressed);
		Assert.Equal("enter update update ", map.Calls);
	}

	[Fact]
	public void HandlingBackClearsThePressOnAnyOtherStage()
	{
		TestGame game = TestGame.Make();
		TestStage.Make("Map");
		game.C("Map");

		game.OnBackPressed();
		game.HandleBack();
		Assert.False(game.BackPressed);
	}
}
