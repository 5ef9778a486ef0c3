/*
 * Level select screen: it hides the label of every level whose LevelUnlock key is unset, then
 * loads the level whose visible label is touched or returns to Main_Menu.
 */
using UnityEngine;

public class LevelSelectScript : MonoBehaviour
{
	public GUIText Back;

	public string[] LevelNames;

	public GUIText[] Texts;

	public void Awake()
	{
		// Starts at index 1, so the first level is always listed; Texts and LevelNames are paired
		// by index and Texts must be at least as long.
		for (int i = 1; i < this.LevelNames.Length; i++)
		{
			if (PlayerPrefs.GetInt(string.Concat("LevelUnlock", this.LevelNames[i])) == 0)
			{
				this.Texts[i].gameObject.active = false;
			}
		}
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
		for (int i = 0; i < this.Texts.Length; i++)
		{
			// Hidden labels are skipped, so a locked level cannot be chosen.
			if (this.Texts[i].active)
			{
				if (this.Texts[i].GetScreenRect().Contains(Pos))
				{
					Messenger<float>.Broadcast(MessengerMessageType.StopMenuMusic, 0f);
					Application.LoadLevel(this.LevelNames[i]);
				}
			}
		}
		if (this.Back.GetScreenRect().Contains(Pos))
		{
			Application.LoadLevel("Main_Menu");
		}
	}
}
