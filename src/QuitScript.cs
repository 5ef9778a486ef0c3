using UnityEngine;

public class QuitScript : MonoBehaviour {

	void OnEnable()
	{
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, Hide);
	}
	
	void OnDisable()
	{
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, Hide);	
	}

	void Hide(string s)
	{
		guiText.enabled = false;
	}

	
	// Update is called once per frame
	public void Update () {
		
		// Only touches that begin this frame count, so a held finger fires once.
		for (int i=0; i<Input.touchCount; ++i) 
		{
			if(Input.touches[i].phase == TouchPhase.Began) 
			{
				MouseClicked (Input.touches[i].position);
			}
		}
	}

	void MouseClicked(Vector2 Pos)
	{
		if (guiText.GetScreenRect().Contains(Pos))
		{
			// Broadcast before loading the menu so the high-score table is saved while this
			// listener can still receive it.
			Messenger<float>.Broadcast(MessengerMessageType.PlayerDies, 0);
			// Quitting while paused must not leave the next level frozen.
			Time.timeScale = 1f;
			Application.LoadLevel("Main_Menu");
		}
	}
}
