/*
 * Keeps its game object alive across scene loads once Start has run.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(this);
	}
}
