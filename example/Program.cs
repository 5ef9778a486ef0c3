using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host, in the engine's place: builds each scene (Scenes), runs frames at 30 a second, takes
/// the player's input from standard input, one command a line, and prints what the game shows.
/// </summary>
public static class Program
{
	const float FrameLength = 1f / 30f;

	public static void Main()
	{
		Start();
		Show();
		string line;
		while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Show();
		}
	}

	/// <summary>
	/// Starts a run from the first scene, with nothing of an earlier run left.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel("Splash");
	}

	/// <summary>
	/// Handles one line of input: every command but wait is followed by one frame.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		string name = line.Trim().Substring(words[0].Length).Trim();
		GameObject target = Find(name);
		GameObject ball = Find("Ball");
		KeyCode key;
		try
		{
			switch (words[0])
			{
				case "wait":
					for (int i = (int)Math.Round(Number(name) / FrameLength); i > 0 && !Engine.QuitCalled; i--)
					{
						Engine.Frame(FrameLength);
					}
					return;
				case "tap":
					if (target == null || target.GetComponent<GUIText>() == null)
					{
						Console.WriteLine("No text here is named " + name);
						return;
					}
					Rect rect = target.GetComponent<GUIText>().GetScreenRect();
					TouchAt(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
					break;
				case "touch":
					TouchAt(Number(words[1]), Number(words[2]));
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "press":
					if (!Enum.TryParse(name, out key) || !Enum.IsDefined(typeof(KeyCode), key))
					{
						Console.WriteLine("Unknown key: " + name);
						return;
					}
					Input.keyDown = key;
					break;
				case "hit":
				case "click":
					if (target == null || ball == null && words[0] == "hit")
					{
						Console.WriteLine("Nothing here is named " + (target == null ? name : "Ball"));
						return;
					}
					target.SendMessage(words[0] == "hit" ? "OnTriggerEnter" : "OnMouseDown", ball == null ? null : ball.GetComponent<Collider>());
					break;
				default:
					Console.WriteLine("Unknown command: " + line);
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("Cannot read: " + line);
			return;
		}
		Engine.Frame(FrameLength);
	}

	static void TouchAt(float x, float y)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		return Engine.Objects.Find(o => o.name == name);
	}

	/// <summary>
	/// The scene; each text shown (active and enabled); in a level, the ball, camera and maze.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (GameObject gameObject in Engine.Objects)
		{
			GUIText text = gameObject.GetComponent<GUIText>();
			if (text != null && text.enabled && gameObject.active)
			{
				Console.WriteLine("  " + gameObject.name + ": " + text.text);
			}
		}
		if (Find("Ball") != null)
		{
			Console.WriteLine("  ball " + Find("Ball").transform.position + ", camera " + Find("Camera").transform.position + ", maze up " + Find("Maze").transform.up);
		}
	}
}
