/*
 * A level exit that stays locked until LevelKeyCollected arrives. Afterwards, a Player-tagged
 * collider entering its trigger pauses the game, freezes time, requests the time bonus and opens
 * the level-end screen, passing the NextLevel scene name.
 */
using UnityEngine;

public class LevelDoorScript : MonoBehaviour
{
	private bool bUnlocked;

	public string NextLevel;

	private void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.LevelKeyCollected, this.Unlock);
	}

	private void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.LevelKeyCollected, this.Unlock);
	}

	private void Unlock(float f)
	{
		this.bUnlocked = true;
	}

	public void OnTriggerEnter(Collider Other)
	{
		if (this.bUnlocked && Other.CompareTag("Player"))
		{
			Messenger<float>.Broadcast(MessengerMessageType.PauseGame, 0f);
			// With timeScale at 0, the maze tilt stops; LevelCompleteDisplayScript sets it back to
			// 1 when a button is pressed.
			Time.timeScale = 0f;
			Messenger<float>.Broadcast(MessengerMessageType.AwardTimeBonus, 0f);
			Messenger<string>.Broadcast(MessengerMessageType.ShowLevelEnd, this.NextLevel);
		}
	}
}
