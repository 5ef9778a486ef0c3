/*
 * Drives the whole game through Program.Command, the same lines the example reads, and checks
 * results in Engine.Objects, PlayerPrefs and Application.loadedLevelName. The engine's state is
 * static and shared, so the constructor and Menu both call Program.Start, which destroys every
 * object and clears saved settings before loading Splash. Each command that succeeds runs one
 * 1/30-second frame, and wait n runs n times 30 frames, rounded, so waits count in frames: wait
 * 0.1 is 3.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, run from the first scene with the example's own commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a fresh run at Splash.
	/// </summary>
	public GameTests()
	{
		Program.Start();
	}

	/// <summary>
	/// Lines run in order with no check between them; a line the host cannot read only prints a
	/// message, so a typo shows up as a later failed assertion.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Command(line);
		}
	}

	/// <summary>
	/// A fresh run, past the splash and the start scene, to the main menu.
	/// </summary>
	static void Menu()
	{
		// Calling Start again mid-test discards everything before, saved scores included, so loops
		// can reuse it.
		Program.Start();
		// Clicking the splash loads Start at the end of that frame, and the three frames of wait
		// 0.1 carry it on to Main_Menu.
		Run("click Splash", "wait 0.1");
	}

	static GameObject Find(string name)
	{
		return Engine.Objects.Find(o => o.name == name);
	}

	/// <summary>
	/// Throws NullReferenceException when no object has the name or it has no GUIText.
	/// </summary>
	static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	static bool Shown(string name)
	{
		GameObject gameObject = Find(name);
		// This is the same test Program.Show uses to print a text.
		return gameObject.active && gameObject.GetComponent<GUIText>().enabled;
	}

	static Vector3 Position(string name)
	{
		return Find(name).transform.position;
	}

	/// <summary>
	/// Keys HighScore0 to HighScore9, best first as the tests fill them; fewer than ten scores
	/// throws IndexOutOfRangeException.
	/// </summary>
	static void SaveTable(params int[] scores)
	{
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetInt("HighScore" + i, scores[i]);
		}
	}

	static void AssertScene(string scene)
	{
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void StartUpReadsTheTableAndReachesTheMenuWithMusic()
	{
		Run("click Splash");
		AssertScene("Start");

		Program.Start();
		// Saved before the splash ends, so the table is in place before the Start scene's scripts
		// wake.
		SaveTable(250, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		// 4.9 seconds is 147 frames and the scene is still Splash; 0.2 more is 6 frames, 153 in
		// all, and the menu is up.
		Run("wait 4.9");
		AssertScene("Splash");
		Run("wait 0.2");
		AssertScene("Main_Menu");
		Assert.Equal("High:250", Text("Panel High"));
		Assert.True(Find("Menu Music").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void MainMenuButtonsLoadTheirScenesOrQuit()
	{
		string[,] buttons = { { "Start Game", "Level 1" }, { "Level Select", "LevelSelect" }, { "High Scores", "HighScores" }, { "Credits", "Credits" }, { "Directions", "Directions" } };
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			Menu();
			Run("tap " + buttons[i, 0]);
			AssertScene(buttons[i, 1]);
		}
		Menu();
		// (5, 5) lies outside every button: the lowest, Exit, begins at (192, 64).
		Run("touch 5 5");
		AssertScene("Main_Menu");
		Assert.False(Engine.QuitCalled);
		Run("tap Exit");
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void LevelSelectHidesALockedLevelAndLoadsAnUnlockedOne()
	{
		Menu();
		Run("tap Level Select", "tap Level 2");
		AssertScene("LevelSelect");
		// Find still returns an inactive object, so the tap lands where the hidden text sits and
		// nothing loads.
		Assert.False(Find("Level 2").active);
		Run("tap Back");
		AssertScene("Main_Menu");

		// Set while on the menu, so the key is in place when LevelSelect is built again.
		PlayerPrefs.SetInt("LevelUnlockLevel 2", 1);
		Run("tap Level Select", "tap Level 2");
		AssertScene("Level 2");
	}

	[Fact]
	public void HighScoreTableShowsTheTenSavedScores()
	{
		Menu();
		SaveTable(90, 80, 70, 60, 50, 40, 30, 20, 10, 5);
		Run("tap High Scores");
		Assert.Equal("90", Text("Rank 1"));
		Assert.Equal("10", Text("Rank 9"));
		Assert.Equal("5", Text("Rank 10"));
	}

	[Fact]
	public void CreditsLeadToForumsDirectionsBackAndQuit()
	{
		Menu();
		Run("tap Credits", "tap Forums");
		AssertScene("Forums");
		Run("tap Back", "tap Credits", "tap Directions");
		AssertScene("Directions");
		Run("tap Back", "tap Credits", "tap Back");
		AssertScene("Main_Menu");
		Run("tap Credits", "tap Quit");
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void TiltMovesTheBallAfterTheStartDelayAndTiltsTheMazeWithinItsCap()
	{
		Menu();
		// 1.5 seconds is 45 frames: the maze has tilted but the ball has not left its start.
		Run("tap Start Game", "tilt 0.3 -0.3 -0.9", "wait 1.5");
		Assert.Equal(new Vector3(0f, 0.5f, 0f), Position("Ball"));
		Vector3 up = Find("Maze").transform.up;
		Assert.True(up.x > 0.25f && up.y > 0.85f && up.z > 0.25f);

		Run("wait 1");
		Vector3 ball = Position("Ball");
		Assert.True(ball.x > 0f && ball.z > 0f);
		Assert.Equal(ball + new Vector3(0f, 10f, 0f), Position("Camera"));

		// One frame of a steeper tilt leaves the maze's up as it was.
		Run("tilt 0.9 0 -0.2");
		Assert.Equal(up, Find("Maze").transform.up);
	}

	[Fact]
	public void CollectablesAddPointsAndOnlyTheClockAddsSeconds()
	{
		Menu();
		Run("tap Start Game", "wait 0.5", "hit Gem");
		Assert.Equal("Score: 10", Text("Score"));
		Assert.Equal("Time:30", Text("Time"));
		Run("hit Clock");
		Assert.Equal("Score: 20", Text("Score"));
		Assert.Equal("Time:40", Text("Time"));
	}

	[Fact]
	public void RunningOutOfTimeStopsTheBallAndReloadsTheLevelWithTheScoreBack()
	{
		Menu();
		// 30.2 seconds is 906 frames, just over the level's 30 seconds.
		Run("tap Start Game", "hit Gem", "tilt 0 -0.5 -0.8", "wait 30.2");
		Assert.True(Shown("Out Of Time"));
		Assert.Equal("Score: 0", Text("Score"));
		Vector3 ball = Position("Ball");
		Run("wait 1");
		Assert.Equal(ball, Position("Ball"));

		// 2.1 seconds after running out, the level has reloaded and the ball is back at its start.
		Run("wait 1.1");
		Assert.False(Shown("Out Of Time"));
		Assert.Equal(new Vector3(0f, 0.5f, 0f), Position("Ball"));
		Run("hit Gem");
		Assert.Equal("Score: 10", Text("Score"));
	}

	[Fact]
	public void TheDoorEndsTheLevelOnlyAfterTheKeyAndOnlyForThePlayer()
	{
		Menu();
		Run("tap Start Game", "wait 0.5", "hit Door");
		Assert.False(Shown("Next Level"));
		Run("hit Key");
		GameObject rock = new GameObject("Rock");
		// A new object keeps the tag Untagged, unlike the ball, so the door does nothing for it.
		Find("Door").SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
		Assert.False(Shown("Next Level"));

		Run("hit Door", "wait 1");
		// With a time scale of 0 each frame adds no time, so timers and WaitForSeconds coroutines
		// stay where they were.
		Assert.Equal(0f, UnityEngine.Time.timeScale);
		Assert.True(Shown("Next Level"));
		Assert.Equal("Score:300", Text("Panel Score"));
		Assert.Equal("Time:30", Text("Panel Time"));
		Assert.Equal("Time:30", Text("Time"));
		Assert.False(Shown("Score") || Shown("High") || Shown("Time") || Shown("Pause") || Shown("Quit"));
	}

	[Fact]
	public void LevelCompletePanelGoesOnReplaysOrSavesAndReturnsToTheMenu()
	{
		Menu();
		Run("tap Start Game", "hit Gem", "hit Key", "hit Door", "tap Next Level");
		AssertScene("Level 2");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlockLevel 2"));
		Assert.False(Shown("Next Level"));
		Run("hit Gem");
		Assert.Equal("Score: 320", Text("Score"));

		Run("hit Key", "hit Door", "tap Replay Level", "hit Gem");
		AssertScene("Level 2");
		Assert.Equal("Score: 320", Text("Score"));

		Run("hit Key", "hit Door");
		// Substring(6) drops the six characters of Score: and leaves the number.
		int score = int.Parse(Text("Panel Score").Substring(6));
		Run("press Escape", "press Escape", "wait 46.5", "tap Main Menu");
		AssertScene("Main_Menu");
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore0"));
	}

	[Fact]
	public void PauseByTheButtonOrEscapeStopsTheBallUntilTheResumeDelayIsOver()
	{
		Menu();
		Run("tap Start Game", "tilt 0 -0.5 -0.8", "wait 2.5");
		foreach (string toggle in new[] { "tap Pause", "press Escape" })
		{
			Run(toggle);
			Assert.Equal("Resume", Text("Pause"));
			Vector3 ball = Position("Ball");
			// The ball is still 0.5 seconds after resuming and moves within the next second.
			Run("wait 1", toggle, "wait 0.5");
			Assert.Equal("Pause", Text("Pause"));
			Assert.Equal(ball, Position("Ball"));
			Run("wait 1");
			Assert.NotEqual(ball, Position("Ball"));
		}
	}

	[Fact]
	public void QuitFromALevelSavesTheTableAndLoadsTheMenu()
	{
		Menu();
		Run("tap Start Game", "hit Gem", "tap Quit");
		AssertScene("Main_Menu");
		Assert.Equal(10, PlayerPrefs.GetInt("HighScore0"));
	}

	[Fact]
	public void RankingShiftsTheLowerScoresDownOrLeavesTheTableAsItWas()
	{
		Program.Start();
		SaveTable(95, 85, 75, 65, 55, 45, 35, 25, 15, 5);
		// The gem and the clock make 20, which goes between 25 and 15 at HighScore8; 15 moves to
		// the last place and 5 drops off.
		Run("click Splash", "wait 0.1", "tap Start Game", "hit Gem", "hit Clock", "tap Quit");
		Assert.Equal(25, PlayerPrefs.GetInt("HighScore7"));
		Assert.Equal(20, PlayerPrefs.GetInt("HighScore8"));
		Assert.Equal(15, PlayerPrefs.GetInt("HighScore9"));

		Program.Start();
		SaveTable(95, 85, 75, 65, 55, 45, 35, 25, 15, 15);
		// 10 is below the last score, 15, so the table is left as it was.
		Run("click Splash", "wait 0.1", "tap Start Game", "hit Gem", "tap Quit");
		Assert.Equal(15, PlayerPrefs.GetInt("HighScore8"));
		Assert.Equal(15, PlayerPrefs.GetInt("HighScore9"));

		Program.Start();
		SaveTable(95, 85, 75, 65, 55, 45, 35, 25, 15, 5);
		// Running out of time takes the score back to 0, so quitting leaves the last score at 5.
		Run("click Splash", "wait 0.1", "tap Start Game", "hit Gem", "wait 32.5", "tap Quit");
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore9"));
	}
}
