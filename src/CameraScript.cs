/*
 * Moves the camera every frame to the sphere's position plus a fixed world-space offset, so it
 * follows the ball without changing its own rotation.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour 
{
	public Transform Maze;
	public Transform Sphere;
	public Vector3 CameraOffset;


	Quaternion RotOffset;
	Vector3 RotatedOffset;
	
	void Awake () {
		RotOffset = Quaternion.FromToRotation(Vector3.forward, -Vector3.up);
	}
	
	void Update () 
	{	
		transform.position = Sphere.position + CameraOffset;
	}
}
