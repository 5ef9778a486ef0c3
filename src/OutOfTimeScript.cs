/*
 * A hidden label that appears when PlayerRunsOutOfTime arrives. It then runs a coroutine that
 * plays the out-of-time sound, disables controls, waits two seconds, re-enables controls and
 * requests a level reload.
 */
using System.Collections;
using UnityEngine;

public class OutOfTimeScript : MonoBehaviour
{
	public void Activate(float f)
	{
		base.guiText.enabled = true;
		base.StartCoroutine(this.PauseAndRestart());
	}

	public void Awake()
	{
		base.guiText.enabled = false;
	}

	public void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.PlayerRunsOutOfTime, this.Activate);
	}

	public void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.PlayerRunsOutOfTime, this.Activate);
	}

	public IEnumerator PauseAndRestart()
	{
		Messenger<float>.Broadcast(MessengerMessageType.PlayOutOfTimeSound, 0f);
		Messenger<float>.Broadcast(MessengerMessageType.DisableControls, 0f);
		// WaitForSeconds counts scaled time, so this wait stalls while timeScale is 0.
		yield return new WaitForSeconds(2f);
		Messenger<float>.Broadcast(MessengerMessageType.EnableControls, 0f);
		Messenger<float>.Broadcast(MessengerMessageType.ReloadLevel, 0f);
	}
}
