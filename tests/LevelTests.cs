using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static readonly string[] PauseScreen = { "Resume", "Restart", "HomePause", "PauseBoard" };

	/// <summary>
	/// Paused means the four pause textures active, the two control textures disabled,
	/// HealthBarObjs inactive and timeScale 0; unpaused means each of these the other way and
	/// timeScale 1.
	/// </summary>
	static void AssertPaused(bool paused)
	{
		foreach (string name in PauseScreen)
			Assert.Equal(paused, Named(name).activeSelf);
		Assert.Equal(!paused, Named("Navigation").guiTexture.enabled);
		Assert.Equal(!paused, Named("AttackButn").guiTexture.enabled);
		Assert.Equal(!paused, Named("HealthBarObjs").activeSelf);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesTheLevelAndShowsTheAdWhilePaused()
	{
		Program.Level();
		// wait 1 runs 60 frames, so the first frame's Start calls and some walking happen before
		// the pause.
		Run("wait 1", "tap PauseHUD");
		Vector3 stopped = Named("Patroller").transform.position;
		Run("wait 2");
		AssertPaused(true);
		// Engine scales each frame by timeScale, so at 0 the clock stands still, and the patroller
		// must not move in the 120 frames of wait 2.
		Assert.True(Named("Patroller").transform.position == stopped);
		Assert.Equal(1, PrintedCount("ShowAd LEVEL_FAIL"));
		// PrintedCount clears the captured output, so the next count sees only what is printed
		// after Resume, and no further ad is expected.
		Run("tap Resume", "wait 1");
		Assert.Equal(0, PrintedCount("ShowAd LEVEL_FAIL"));
	}

	[Fact]
	public void ResumeBringsAllBackAndTimeRuns()
	{
		Program.Level();
		Run("wait 1", "tap PauseHUD", "wait 1", "tap Resume");
		AssertPaused(false);
		Vector3 resumed = Named("Patroller").transform.position;
		Run("wait 1");
		Assert.True(Named("Patroller").transform.position != resumed);
	}

	[Fact]
	public void HomeLoadsTheMenuWithTimeRunning()
	{
		Program.Level();
		Run("tap PauseHUD", "tap HomePause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PrintedCount("LoadLevel Menu"));
	}

	[Fact]
	public void RestartReloadsTheOpenLevelWithTimeRunning()
	{
		Program.Level();
		// Set after Level has set 1, so a printed LoadLevel 3 can only come from loadedLevel as it
		// is at the tap.
		Application.loadedLevel = 3;
		Run("tap PauseHUD", "tap Restart");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PrintedCount("LoadLevel 3"));
	}

	[Fact]
	public void PatrollerWalksToPos2AndTurnsBackToPos1()
	{
		Program.Level();
		bool reachedPos2 = false, backAtPos1 = false;
		for (int frame = 0; frame < 600 && !backAtPos1; frame++)
		{
			// 0.0167 × 60 = 1.002 rounds to one frame, so the position is checked after each
			// frame, for at most 600 frames (10 s).
			Run("wait 0.0167");
			Vector3 position = Named("Patroller").transform.position;
			// Vector3 == holds only within 1e-5, so the patroller must land on Pos2 itself, not
			// merely near it.
			reachedPos2 |= position == Named("Pos2").transform.position;
			backAtPos1 = reachedPos2 && position == Named("Pos1").transform.position;
		}
		Assert.True(backAtPos1);
		// Walking back from Pos2 (x 4) to Pos1 (x 0), it must face -x; half a second later it must
		// have left Pos1 again.
		Assert.True(Named("Patroller").transform.forward == new Vector3(-1f, 0f, 0f));
		Run("wait 0.5");
		Assert.True(Named("Patroller").transform.position != Named("Pos1").transform.position);
	}

	[Fact]
	public void SharkScreamsOnceEachTimeThePlayerComesWithin30()
	{
		Program.Level();
		// The Shark stands at x 50.
		Run("put Croc 20 0 0", "wait 0.5");
		// At x 20 the Croc is exactly 30 away, and no scream is expected there.
		Assert.Equal(0, PrintedCount("CrossFade ScreamNew"));
		Run("put Croc 25 0 0", "wait 0.5", "put Croc 26 0 0", "wait 0.5", "put Croc 20 0 0", "wait 0.5", "put Croc 25 0 0", "wait 0.5");
		// At 25 and 26 (25 and 24 away) the shark screams once; stepping back to 30 away and in
		// again gives no second scream.
		Assert.Equal(1, PrintedCount("CrossFade ScreamNew"));
		Run("put Croc 0 0 0", "wait 0.5", "put Croc 25 0 0", "wait 0.5");
		// Going out to 50 away and back in is expected to give a fresh scream.
		Assert.Equal(1, PrintedCount("CrossFade ScreamNew"));
		Run("put Croc 0 0 0", "wait 0.5");
		AutoCam.PlayerEnabled = false;
		Run("put Croc 25 0 0", "wait 0.5");
		// With PlayerEnabled false, the shark must stay silent even within 30.
		Assert.Equal(0, PrintedCount("CrossFade ScreamNew"));
	}

	[Fact]
	public void PausingIsRefusedAfterTheLevelIsWonOrWhileTaskCloseExists()
	{
		Program.Level();
		GameManager.LevelCompleted = true;
		Run("tap PauseHUD");
		AssertPaused(false);
		GameManager.LevelCompleted = false;
		// The object only has to exist under this name for pausing to be refused.
		new GameObject("TaskClose");
		Run("tap PauseHUD");
		AssertPaused(false);
	}

	[Fact]
	public void PauseButtonsDoNothingWhileTheGameRunsOrTaskCloseExists()
	{
		Program.Level();
		Run("tap Resume", "tap HomePause", "tap Restart");
		Assert.Equal(string.Empty, Printed());
		Run("tap PauseHUD");
		// Drops what the pause itself printed (the ad), so the last check sees only what the
		// buttons print.
		Printed();
		new GameObject("TaskClose");
		Run("tap Resume", "tap HomePause", "tap Restart", "wait 1");
		// While TaskClose exists, Resume does nothing even when paused, and time stays stopped
		// through wait 1.
		AssertPaused(true);
		Assert.Equal(string.Empty, Printed());
	}
}
