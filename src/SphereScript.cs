/*
 * Moves this object by device tilt while control is enabled, and Messenger events switch that
 * control. LevelBegins and ResumeGame turn it on after a delay, PauseGame and DisableControls turn
 * it off at once, and LevelEnds deactivates the object and its children.
 */
using System.Collections;
using UnityEngine;

public class SphereScript : MonoBehaviour {
	
	bool bEnabled;
	public float Speed = 0.011f;
	public float MouseSpeed = 0.011f;
	public float fStartDelay = 2f;
	public float fResumeDelay = 1f;

	void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.LevelEnds, EndOfLevelCallback);
		Messenger<float>.AddListener(MessengerMessageType.PauseGame, GamePaused);
		Messenger<float>.AddListener(MessengerMessageType.ResumeGame, GameResumed);
		Messenger<float>.AddListener(MessengerMessageType.LevelBegins, GameStarted);
		Messenger<float>.AddListener(MessengerMessageType.EnableControls, EnableControls);
		Messenger<float>.AddListener(MessengerMessageType.DisableControls, DisableControls);

	}

	void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.LevelEnds, EndOfLevelCallback);
		Messenger<float>.RemoveListener(MessengerMessageType.PauseGame, GamePaused);
		Messenger<float>.RemoveListener(MessengerMessageType.ResumeGame, GameResumed);
		Messenger<float>.RemoveListener(MessengerMessageType.LevelBegins, GameStarted);
		Messenger<float>.RemoveListener(MessengerMessageType.EnableControls, EnableControls);
		Messenger<float>.RemoveListener(MessengerMessageType.DisableControls, DisableControls);
	}

	void EnableControls(float f)
	{
		bEnabled = true;
	}

	void DisableControls(float f)
	{
		bEnabled = false;
	}


	void GamePaused(float f)
	{
		bEnabled = false;
		StopAllCoroutines();
	}

	void GameResumed(float f)
	{
		// Each resume starts its own coroutine; a pause during the delay stops it.
		StartCoroutine(ResumeInSeconds(fResumeDelay));
	}

	void GameStarted(float f)
	{
		StartCoroutine(ResumeInSeconds(fStartDelay));
	}

	/// <summary>
	/// The wait counts scaled game time, so while Time.timeScale is zero the delay does not run
	/// out.
	/// </summary>
	IEnumerator ResumeInSeconds(float T)
	{
		yield return new WaitForSeconds(T);
		bEnabled = true;
	}

	void Update () 
	 {
		if(bEnabled)
		{
			Vector3 Direction = Vector3.zero;
			// Tilt along device x moves the object along world z and tilt along y moves it along
			// negative world x, scaled by Speed per frame, not by frame time.
			Direction.z = Input.acceleration.x * Speed;
			
			Direction.x = -Input.acceleration.y * Speed;
			transform.position += Direction;
			
			// Clearing both velocities each frame keeps physics from adding its own motion to the
			// tilt movement.
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
		
	}
	
	void EndOfLevelCallback(float f)
	{
		gameObject.SetActiveRecursively(false);
	}
}
