/*
 * Builds the objects of each named scene when the engine asks for them. Program.Start sets Build
 * as Engine.SceneBuilder, and Engine.LoadLevel calls it after destroying the old unkept roots,
 * then wakes each script added here in the order it was added. The Start scene makes the
 * level-complete panel and the player; the menu, list and credit scenes make tappable texts; the
 * two level scenes share Level, which differs only in time and next level. Text gives each object
 * its own name as shown text, which is how the host's tap, hit and click commands find it.
 */
using UnityEngine;

/// <summary>
/// Builds each scene's objects in place of the scene files: only the objects that the scripts
/// use, with the fields that they read set; no art. Texts are placed in viewport coordinates.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A name with no case here builds nothing, so the load leaves only the kept objects; names
	/// must match those passed to LoadLevel exactly.
	/// </summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "Splash":
				new GameObject("Splash").AddComponent<TimedSplash>().SceneName = "Start";
				break;
			case "Start":
				Start();
				break;
			case "Main_Menu":
				MainMenuScript menu = new GameObject("Menu").AddComponent<MainMenuScript>();
				// Buttons sit 0.12 apart, 38.4 of the 320 screen pixels, more than the 24-pixel
				// text height, so no two screen rectangles overlap and a tap at one centre hits
				// only that button.
				menu.StartGameButton = Text("Start Game", 0.4f, 0.8f);
				menu.LevelSelectButton = Text("Level Select", 0.4f, 0.68f);
				menu.HighScoresButton = Text("High Scores", 0.4f, 0.56f);
				menu.CreditsButton = Text("Credits", 0.4f, 0.44f);
				menu.DirectionsButton = Text("Directions", 0.4f, 0.32f);
				menu.ExitGameButton = Text("Exit", 0.4f, 0.2f);
				break;
			case "LevelSelect":
				LevelSelectScript select = new GameObject("Level Select").AddComponent<LevelSelectScript>();
				select.LevelNames = new[] { "Level 1", "Level 2" };
				// Each text's name matches the level name at the same index in LevelNames, so the
				// host can tap a level by its name.
				select.Texts = new[] { Text("Level 1", 0.4f, 0.7f), Text("Level 2", 0.4f, 0.55f) };
				select.Back = Text("Back", 0.05f, 0.05f);
				break;
			case "HighScores":
				HighScoreManagerScript table = new GameObject("High Score Table").AddComponent<HighScoreManagerScript>();
				// Ten ranks step down by 0.085 from 0.9 to 0.135, whose bottom edge at 43.2 pixels
				// clears the Back text's top at 16 + 24 = 40. The loop writes into the script's
				// own Texts array, so that array must already hold ten slots when the component is
				// made.
				for (int i = 0; i < 10; i++)
				{
					table.Texts[i] = Text("Rank " + (i + 1), 0.4f, 0.9f - i * 0.085f);
				}
				// Back uses the same script as in Credits; in the tests, tapping it lands on
				// Main_Menu.
				Text("Back", 0.05f, 0.05f).gameObject.AddComponent<CreditsMenuScript>();
				break;
			case "Credits":
				Text("Back", 0.05f, 0.05f).gameObject.AddComponent<CreditsMenuScript>();
				Text("Forums", 0.4f, 0.6f).gameObject.AddComponent<CreditsForums>();
				Text("Directions", 0.4f, 0.45f).gameObject.AddComponent<Directions>();
				Text("Quit", 0.4f, 0.3f).gameObject.AddComponent<CreditsQuitScript>();
				break;
			case "Directions":
			case "Forums":
				Text("Back", 0.05f, 0.05f).gameObject.AddComponent<CreditsMenuScript>();
				break;
			// Level 1 gives 30 seconds and leads to Level 2; Level 2 gives 45 and leads back to
			// Level 1.
			case "Level 1":
				Level("Level 1", 30, "Level 2");
				break;
			case "Level 2":
				Level("Level 2", 45, "Level 1");
				break;
		}
	}

	/// <summary>
	/// What persists for the whole run: the level-complete panel, made first so that it hears the
	/// player's score broadcasts, the sounds, and the player, who loads Main_Menu.
	/// </summary>
	static void Start()
	{
		GameObject panel = new GameObject("Level Complete Panel");
		LevelCompleteDisplayScript display = panel.AddComponent<LevelCompleteDisplayScript>();
		// Each panel text is a child of the panel, so Destroy and SetActiveRecursively on the
		// panel, which both walk Children, reach all of them.
		display.Congratulations = Text("Congratulations!", 0.35f, 0.85f, panel);
		display.LevelComplete = Text("Level Complete", 0.35f, 0.75f, panel);
		display.Score = Text("Panel Score", 0.1f, 0.65f, panel);
		display.HighScore = Text("Panel High", 0.4f, 0.65f, panel);
		display.Time = Text("Panel Time", 0.7f, 0.65f, panel);
		display.NextLevel = Text("Next Level", 0.35f, 0.5f, panel);
		display.ReplayLevel = Text("Replay Level", 0.35f, 0.4f, panel);
		display.MainMenu = Text("Main Menu", 0.35f, 0.3f, panel);
		GameObject background = new GameObject("Background");
		background.transform.parent = panel.transform;
		display.Background = background.AddComponent<GUITexture>();

		PlayerScript player = new GameObject("Player").AddComponent<PlayerScript>();
		player.MenuMusic = Sound("Menu Music");
		player.CollectableSounds = new[] { Sound("Collectable Sound 1"), Sound("Collectable Sound 2") };
		player.OutOfTimeSound = Sound("Out Of Time Sound");
		player.KeySound = Sound("Key Sound");
	}

	static void Level(string name, int seconds, string nextLevel)
	{
		// Objects wake and update in the order made here, since Engine.LoadLevel and Engine.Frame
		// both go through scripts in creation order.
		Text("Time", 0.55f, 0.92f).gameObject.AddComponent<TimeScript>();
		LevelScript level = new GameObject("Level").AddComponent<LevelScript>();
		level.StartingTime = seconds;
		level.ThisLevelName = name;

		GameObject ball = new GameObject("Ball");
		// CompareTag reads this tag, which lets scripts tell the ball from other colliders, whose
		// tag stays Untagged.
		ball.tag = "Player";
		// This is where the ball starts and, in the tests, where it is back after a reload.
		ball.transform.position = new Vector3(0f, 0.5f, 0f);
		ball.AddComponent<Rigidbody>();
		// The host's hit command sends this collider as the OnTriggerEnter argument.
		ball.AddComponent<Collider>();
		ball.AddComponent<SphereScript>();
		MazeControlScript maze = new GameObject("Maze").AddComponent<MazeControlScript>();
		maze.Ball = ball.GetComponent<Rigidbody>();
		maze.ShowAcceleration = Text("Acceleration", 0.02f, 0.05f);
		CameraScript view = new GameObject("Camera").AddComponent<CameraScript>();
		view.Maze = maze.transform;
		view.Sphere = ball.transform;
		// The tests expect the camera at the ball's position plus this offset.
		view.CameraOffset = new Vector3(0f, 10f, 0f);

		new GameObject("Gem").AddComponent<CollectableScript>();
		// Only the clock sets AdditionalSeconds; the gem keeps the field's default.
		new GameObject("Clock").AddComponent<CollectableScript>().AdditionalSeconds = 10;
		new GameObject("Key").AddComponent<LevelKeyScript>();
		new GameObject("Door").AddComponent<LevelDoorScript>().NextLevel = nextLevel;

		Text("Score", 0.02f, 0.92f).gameObject.AddComponent<PointsDisplayScript>();
		Text("High", 0.3f, 0.92f).gameObject.AddComponent<HighScoreDisplayScript>();
		Text("Pause", 0.8f, 0.92f).gameObject.AddComponent<PauseScript>();
		Text("Quit", 0.8f, 0.05f).gameObject.AddComponent<QuitScript>();
		Text("Out Of Time", 0.35f, 0.6f).gameObject.AddComponent<OutOfTimeScript>();
	}

	/// <summary>
	/// A text object showing its own name, under parent when one is given.
	/// </summary>
	static GUIText Text(string name, float x, float y, GameObject parent = null)
	{
		// The name doubles as the shown text, so the host finds a text by what it shows; x and y
		// are viewport fractions that GetScreenRect scales to 480 by 320 pixels.
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0f);
		gameObject.transform.parent = parent == null ? null : parent.transform;
		GUIText text = gameObject.AddComponent<GUIText>();
		text.text = name;
		return text;
	}

	/// <summary>
	/// A sound kept alive across scene loads by NewBehaviourScript.
	/// </summary>
	static AudioSource Sound(string name)
	{
		// The object's name is what AudioSource prints when a sound starts or stops.
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<NewBehaviourScript>();
		return gameObject.AddComponent<AudioSource>();
	}
}
