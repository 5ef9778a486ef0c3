/*
 * A key that spins about its local Z axis at 30 degrees per second and, when the player enters it,
 * announces the key and its sound, then removes itself.
 */
using UnityEngine;

public class LevelKeyScript : MonoBehaviour
{
	private Vector3 RotationVector;

	public void Awake()
	{
		this.RotationVector = new Vector3(0f, 0f, 30f);
	}

	public void OnTriggerEnter(Collider Other)
	{
		if (Other.CompareTag("Player"))
		{
			Messenger<float>.Broadcast(MessengerMessageType.LevelKeyCollected, 0f);
			Messenger<float>.Broadcast(MessengerMessageType.PlayKeySound, 0f);
			Destroy(base.gameObject);
		}
	}

	public void Update()
	{
		// Scaling by deltaTime keeps the spin frame-rate independent and stops it while timeScale
		// is 0.
		base.transform.Rotate(this.RotationVector * Time.deltaTime);
	}
}
