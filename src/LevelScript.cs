/*
 * Per-level controller: it sends the starting time on wake, broadcasts LevelBegins once, and
 * reloads the scene named by ThisLevelName whenever ReloadLevel is broadcast.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour
{
	private bool bBroadcastLevelStart;

	public int StartingTime;

	public string ThisLevelName;

	public void Awake()
	{
		Messenger<int>.Broadcast(MessengerMessageType.SetTime, this.StartingTime);
	}

	public void Update()
	{
		// Deferred to the first Update because every object's Awake and OnEnable in the loaded
		// scene have run by then, so all listeners are subscribed.
		if (!this.bBroadcastLevelStart)
		{
			this.bBroadcastLevelStart = true;
			Debug.Log("Level Begins");
			Messenger<float>.Broadcast(MessengerMessageType.LevelBegins, 0f);
		}
	}

	public void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.ReloadLevel, this.Reload);
	}

	public void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.ReloadLevel, this.Reload);
	}

	private void Reload(float f)
	{
		Application.LoadLevel(this.ThisLevelName);
	}
}
