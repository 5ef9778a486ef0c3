/*
 * Counts down a level timer shown in this object's GUIText and reports expiry and time bonuses
 * through Messenger. SetTime starts the countdown, AddToTime extends it, and Update subtracts
 * frame time, broadcasting PlayerRunsOutOfTime once the time drops below zero. AwardTimeBonus
 * turns the whole seconds left into points.
 */
using System;
using UnityEngine;

public class TimeScript : MonoBehaviour {
	
	int SecondsRemaining;
	float TimeRemaining;
	bool bRunning;
	public float PointsPerSecondAtEndOfLevel = 10;

	void OnEnable()
	{
		Messenger<int>.AddListener(MessengerMessageType.SetTime, Set);
		Messenger<int>.AddListener(MessengerMessageType.AddToTime, AddTo);
		Messenger<float>.AddListener(MessengerMessageType.AwardTimeBonus, AwardBonusTime);
		Messenger<string>.AddListener(MessengerMessageType.ShowLevelEnd, Hide);
	}

	void OnDisable()
	{
		Messenger<int>.RemoveListener(MessengerMessageType.SetTime, Set);
		Messenger<int>.RemoveListener(MessengerMessageType.AddToTime, AddTo);
		Messenger<float>.RemoveListener(MessengerMessageType.AwardTimeBonus, AwardBonusTime);
		Messenger<string>.RemoveListener(MessengerMessageType.ShowLevelEnd, Hide);
	}

	void Hide(string s)
	{
		// Sends the current seconds to SetTime for the level-end screen. This object's own Set
		// handler hears it too, so the countdown is stopped after it.
		Messenger<int>.Broadcast(MessengerMessageType.SetTime, SecondsRemaining);
		bRunning = false;
		guiText.enabled = false;
	}


	void AwardBonusTime(float f)
	{
		// With 12 seconds left and the default 10 points per second this scores 120; fractions are
		// cut off by the int cast.
		Messenger<int>.Broadcast(MessengerMessageType.PointsScored, (int)(SecondsRemaining * PointsPerSecondAtEndOfLevel));
	}

	void AddTo(int T)
	{
		SecondsRemaining += T;
		TimeRemaining +=T;
	}

	void Set(int T)
	{
		Debug.Log ("Timer Enabled!");
		bRunning = true;
		SecondsRemaining = T;
		TimeRemaining = T;
	}
	
	// Update is called once per frame
	void Update () {
		if (bRunning == true)
		{		
			TimeRemaining -= Time.deltaTime;
			// Ceiling gives 3 for 2.4 seconds left and 1 for 0.3, so the display reaches 0 only as
			// time runs out.
			SecondsRemaining = (int)Math.Ceiling(TimeRemaining);
			guiText.text = "Time:" + SecondsRemaining;
			
			if (TimeRemaining < 0)
			{
				TimeRemaining = 0f;
				SecondsRemaining = 0;
				Messenger<float>.Broadcast(MessengerMessageType.PlayerRunsOutOfTime, 0);
				bRunning = false;
			} 
		}
	}
}
