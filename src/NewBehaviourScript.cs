using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
	public NewBehaviourScript()
	{
	}

	private void Start()
	{
		// Keeps this object's root hierarchy alive across scene loads.
		DontDestroyOnLoad(this);
	}
}
