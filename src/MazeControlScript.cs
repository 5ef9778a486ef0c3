/*
 * Tilts the maze to follow the device accelerometer while time runs. Any tilt that leaves the
 * maze's up axis too far from world up is rejected, and the maze deactivates when the level ends.
 */
using System;
using UnityEngine;

public class MazeControlScript : MonoBehaviour
{
	public Rigidbody Ball;

	public float MaximumRotation = 0.5f;

	public GUIText ShowAcceleration;

	public float MouseSensitivity = 1f;

	private void EndOfLevelCallback(float f)
	{
		base.gameObject.SetActiveRecursively(false);
	}

	private void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.LevelEnds, this.EndOfLevelCallback);
	}

	private void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.LevelEnds, this.EndOfLevelCallback);
	}

	private void Update()
	{
		// Skipped while time is frozen, as PauseScript and the level door set timeScale to 0.
		if (Time.timeScale > 0f)
		{
			Quaternion rotation = base.transform.rotation;
			// Remaps device axes to world axes: acceleration y becomes x, z becomes y, and negated
			// x becomes z; the maze's up is then set opposite this vector.
			Vector3 tilt = new Vector3(Input.acceleration.y, Input.acceleration.z, -Input.acceleration.x);
			base.transform.up = -tilt;
			if (this.ShowAcceleration != null)
			{
				this.ShowAcceleration.text = Math.Round(tilt.x, 4) + "," + Math.Round(tilt.y, 4) + "," + Math.Round(tilt.z, 4);
			}
			// For unit vectors the dot product is the cosine of the tilt; with MaximumRotation
			// 0.5, any tilt beyond 60 degrees restores the previous frame's rotation.
			float uprightness = Vector3.Dot(base.transform.up, Vector3.up);
			if (uprightness < this.MaximumRotation)
			{
				base.transform.rotation = rotation;
			}
		}
	}
}
