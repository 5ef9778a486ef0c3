/*
 * Main menu. On wake it zeroes the points, starts the menu music and resets the level-start score.
 * A touch that begins on one of six GUIText buttons then starts Level 1, quits the game, or loads
 * the Credits, LevelSelect, HighScores or Directions scene.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	public GUIText CreditsButton;

	public GUIText DirectionsButton;

	public GUIText ExitGameButton;

	public GUIText HighScoresButton;

	public GUIText LevelSelectButton;

	public GUIText StartGameButton;

	public void Awake()
	{
		Messenger<int>.Broadcast(MessengerMessageType.SetPoints, 0);
		Messenger<float>.Broadcast(MessengerMessageType.PlayMenuMusic, 0f);
		Messenger<float>.Broadcast(MessengerMessageType.ResetLevelStartScore, 0f);
	}

	public void Update()
	{
		int i = 0;
		while (i < Input.touchCount)
		{
			if (Input.touches[i].phase == TouchPhase.Began)
			{
				this.MouseClicked(Input.touches[i].position);
			}
			i++;
		}
	}

	public void MouseClicked(Vector2 Pos)
	{
		// Only starting a game stops the menu music; the other menu screens keep it playing.
		if (this.StartGameButton.GetScreenRect().Contains(Pos))
		{
			Messenger<float>.Broadcast(MessengerMessageType.StopMenuMusic, 0f);
			Application.LoadLevel("Level 1");
		}
		// The buttons are tested one after another rather than as alternatives, so every rectangle
		// that contains the touch fires its action.
		if (this.ExitGameButton.GetScreenRect().Contains(Pos))
		{
			Application.Quit();
		}
		if (this.CreditsButton.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("Credits");
		}
		if (this.LevelSelectButton.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("LevelSelect");
		}
		if (this.HighScoresButton.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("HighScores");
		}
		if (this.DirectionsButton.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("Directions");
		}
	}
}
