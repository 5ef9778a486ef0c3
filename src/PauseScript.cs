/*
 * A Pause/Resume button. The Escape, Menu or Pause keys, or a touch that begins on the label,
 * switch between pausing and resuming. Pausing broadcasts PauseGame, sets timeScale to 0 and
 * relabels the button "Resume"; resuming broadcasts ResumeGame, sets timeScale to 1 and relabels
 * it "Pause". It hides its label when the level-end screen appears.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
	/// <summary>
	/// Records which state the button is in; TogglePause reads it to choose Pause or Resume.
	/// </summary>
	private bool bPaused;

	private void Hide(string s)
	{
		base.guiText.enabled = false;
	}

	private void MouseClicked(Vector2 Pos)
	{
		if (base.guiText.GetScreenRect().Contains(Pos))
		{
			this.TogglePause();
		}
	}

	private void OnDisable()
	{
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, this.Hide);
	}

	private void OnEnable()
	{
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, this.Hide);
	}

	private void Pause()
	{
		Messenger<float>.Broadcast(MessengerMessageType.PauseGame, 0f);
		Time.timeScale = 0f;
		base.guiText.text = "Resume";
		this.bPaused = true;
	}

	private void Resume()
	{
		Messenger<float>.Broadcast(MessengerMessageType.ResumeGame, 0f);
		Time.timeScale = 1f;
		base.guiText.text = "Pause";
		this.bPaused = false;
	}

	private void TogglePause()
	{
		if (!this.bPaused)
		{
			this.Pause();
		}
		else
		{
			this.Resume();
		}
	}

	public void Update()
	{
		// Each key is checked separately, so two of these keys pressed in the same frame toggle
		// twice and cancel out.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.TogglePause();
		}
		if (Input.GetKeyDown(KeyCode.Menu))
		{
			this.TogglePause();
		}
		if (Input.GetKeyDown(KeyCode.Pause))
		{
			this.TogglePause();
		}
		int i = 0;
		// Touches still work while paused, because Update keeps running when timeScale is 0.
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
