/*
 * A label that shows the value broadcast on ShowHighScore as "High: N" and hides itself when
 * ShowLevelEnd is broadcast.
 */
using UnityEngine;

public class HighScoreDisplayScript : MonoBehaviour
{
	private void OnEnable()
	{
		Messenger<int>.AddListener(MessengerMessageType.ShowHighScore, UpdatePointDisplay);
		// Subscriptions are made in OnEnable and undone in OnDisable, so a disabled label leaves
		// no handlers in the messenger.
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, this.Hide);
	}

	private void OnDisable()
	{
		Messenger<int>.RemoveListener(MessengerMessageType.ShowHighScore, UpdatePointDisplay);
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, this.Hide);
	}

	private void Hide(string s)
	{
		base.guiText.enabled = false;
	}

	private void UpdatePointDisplay(int iPoints)
	{
		base.guiText.text = "High: " + iPoints;
	}
}
