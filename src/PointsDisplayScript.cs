/*
 * Shows each ShowScore value as "Score: n" in this object's GUIText and disables that text when
 * ShowLevelEnd arrives; it listens only while enabled.
 */
using UnityEngine;

public class PointsDisplayScript : MonoBehaviour {

	
	void OnEnable()
	{
		Messenger<int>.AddListener(MessengerMessageType.ShowScore, UpdatePointDisplay);
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, Hide);
	}

	void OnDisable()
	{
		Messenger<int>.RemoveListener(MessengerMessageType.ShowScore, UpdatePointDisplay);
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, Hide);	
	}

	void Hide(string s)
	{
		guiText.enabled = false;
	}

	void UpdatePointDisplay(int iPoints)
	{
		guiText.text="Score: " + iPoints;
	}
}
