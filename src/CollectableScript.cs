/*
 * A pickup that, on any trigger contact, broadcasts its collect sound, its points and any extra
 * seconds through the messenger, then destroys itself; when the level ends it deactivates along
 * with its children.
 */
using UnityEngine;

public class CollectableScript : MonoBehaviour 
{
	public int AdditionalSeconds;
	public int Points = 10;
	
	void OnEnable () 
	{
		Messenger<float>.AddListener(MessengerMessageType.LevelEnds, EndOfLevelCallback);
	}
	
	void OnDisable () 
	{
		Messenger<float>.RemoveListener(MessengerMessageType.LevelEnds, EndOfLevelCallback);
	}
	
	void EndOfLevelCallback(float f)
	{
		gameObject.SetActiveRecursively(false);
	}
	
	void OnTriggerEnter ()
	{
		Messenger<float>.Broadcast(MessengerMessageType.PlayCollectableSound, 0.0f); 
		Messenger<int>.Broadcast(MessengerMessageType.PointsScored, Points); 
		
		// Zero or negative values send no time message, so only a positive bonus extends the
		// clock.
		if(AdditionalSeconds > 0)
			Messenger<int>.Broadcast(MessengerMessageType.AddToTime, AdditionalSeconds);
			
		Destroy(gameObject);
		
	}

	
}
