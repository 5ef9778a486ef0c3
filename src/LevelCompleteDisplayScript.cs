/*
 * The end-of-level panel. It survives scene loads and starts fully hidden. ShowLevelEnd reveals it
 * and stores the scene to go to, while score, high score and time messages update its labels.
 * While it is shown, touches on its Next, Replay and Main Menu buttons restore normal time, record
 * the unlock, and load or reload a scene before hiding the panel again.
 */
using UnityEngine;

public class LevelCompleteDisplayScript : MonoBehaviour
{
	/// <summary>
	/// True only between Show and Hide; Update reads touches only while it is set.
	/// </summary>
	private bool bEnabled;

	public GUITexture Background;

	public GUIText Congratulations;

	public GUIText HighScore;

	public GUIText LevelComplete;

	/// <summary>
	/// Scene name received with ShowLevelEnd; it is both the scene Next loads and the suffix of the
	/// LevelUnlock key.
	/// </summary>
	private string LevelToLoad;

	public GUIText MainMenu;

	public GUIText NextLevel;

	/// <summary>
	/// Optional button: every use is null-checked, so a scene may leave it unassigned.
	/// </summary>
	public GUIText ReplayLevel;

	public GUIText Score;

	public GUIText Time;

	/// <summary>
	/// Keeps the panel object and four of its labels across scene loads, then hides every element
	/// so nothing is visible until Show runs.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad(base.gameObject);
		DontDestroyOnLoad(this.Congratulations);
		DontDestroyOnLoad(this.Score);
		DontDestroyOnLoad(this.LevelComplete);
		DontDestroyOnLoad(this.NextLevel);
		this.Congratulations.active = false;
		this.Score.active = false;
		this.LevelComplete.active = false;
		this.NextLevel.active = false;
		this.Time.active = false;
		this.HighScore.active = false;
		this.Background.active = false;
		if (this.ReplayLevel != null)
		{
			this.ReplayLevel.active = false;
		}
		this.MainMenu.active = false;
	}

	private void OnEnable()
	{
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, this.Show);
		Messenger<int>.AddListener(MessengerMessageType.ShowHighScore, this.SetHighScore);
		Messenger<int>.AddListener(MessengerMessageType.ShowScore, this.SetScore);
		Messenger<int>.AddListener(MessengerMessageType.SetTime, this.SetTime);
	}

	private void OnDisable()
	{
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, this.Show);
		Messenger<int>.RemoveListener(MessengerMessageType.ShowHighScore, this.SetHighScore);
		Messenger<int>.RemoveListener(MessengerMessageType.ShowScore, this.SetScore);
		Messenger<int>.RemoveListener(MessengerMessageType.SetTime, this.SetTime);
	}

	private void SetHighScore(int H)
	{
		this.HighScore.text = string.Concat("High:", H);
	}

	private void SetTime(int T)
	{
		this.Time.text = string.Concat("Time:", T);
	}

	private void SetScore(int S)
	{
		this.Score.text = string.Concat("Score:", S);
	}

	/// <summary>
	/// LevelEnds is broadcast first, so collectables and the maze controls listening for it
	/// deactivate before the panel appears.
	/// </summary>
	private void Show(string S)
	{
		Messenger<float>.Broadcast(MessengerMessageType.LevelEnds, 0f);
		this.bEnabled = true;
		this.LevelToLoad = S;
		this.Congratulations.active = true;
		this.Score.active = true;
		this.Time.active = true;
		this.LevelComplete.active = true;
		this.NextLevel.active = true;
		this.HighScore.active = true;
		this.Background.active = true;
		if (this.ReplayLevel != null)
		{
			this.ReplayLevel.active = true;
		}
		this.MainMenu.active = true;
	}

	/// <summary>
	/// Resets the panel so that a later ShowLevelEnd in the next scene starts from a hidden, empty
	/// state.
	/// </summary>
	private void Hide()
	{
		this.bEnabled = false;
		this.LevelToLoad = string.Empty;
		this.Congratulations.active = false;
		this.Score.active = false;
		this.Time.active = false;
		this.LevelComplete.active = false;
		this.NextLevel.active = false;
		this.HighScore.active = false;
		this.Background.active = false;
		if (this.ReplayLevel != null)
		{
			this.ReplayLevel.active = false;
		}
		this.MainMenu.active = false;
	}

	public void Update()
	{
		if (this.bEnabled)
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
	}

	/// <summary>
	/// Each button resets timeScale to 1, because the door froze time, and sets the LevelUnlock key
	/// for the target scene. For example, a target of "Level 2" writes "LevelUnlockLevel 2" = 1,
	/// which the level select screen reads.
	/// </summary>
	private void MouseClicked(Vector2 Pos)
	{
		if (this.NextLevel.GetScreenRect().Contains(Pos))
		{
			// Fully qualified because this class's Time field hides UnityEngine.Time here.
			UnityEngine.Time.timeScale = 1f;
			PlayerPrefs.SetInt(string.Concat("LevelUnlock", this.LevelToLoad), 1);
			Messenger<float>.Broadcast(MessengerMessageType.SetEndOfLevelScore, 0f);
			Application.LoadLevel(this.LevelToLoad);
			// Hide runs after the load request because this panel persists into the loaded scene
			// and must not stay visible there.
			this.Hide();
		}
		if (this.ReplayLevel != null && this.ReplayLevel.GetScreenRect().Contains(Pos))
		{
			UnityEngine.Time.timeScale = 1f;
			PlayerPrefs.SetInt(string.Concat("LevelUnlock", this.LevelToLoad), 1);
			// The replay reloads the current scene through ReloadLevel, which the level's own
			// LevelScript answers, rather than loading LevelToLoad.
			Messenger<float>.Broadcast(MessengerMessageType.ReloadLevel, 0f);
			this.Hide();
		}
		if (this.MainMenu.GetScreenRect().Contains(Pos))
		{
			UnityEngine.Time.timeScale = 1f;
			PlayerPrefs.SetInt(string.Concat("LevelUnlock", this.LevelToLoad), 1);
			// The main menu path sends PlayerDies before loading Main_Menu.
			Messenger<float>.Broadcast(MessengerMessageType.PlayerDies, 0f);
			Application.LoadLevel("Main_Menu");
			this.Hide();
		}
	}
}
