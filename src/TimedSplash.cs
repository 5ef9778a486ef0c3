/*
 * Loads SceneName once SplashTime seconds have passed since the game started, or on a click.
 */
using UnityEngine;

public class TimedSplash : MonoBehaviour {

	public string SceneName;
	public int SplashTime = 5;
	
	void Update () {
		if (Time.time > SplashTime) {
			Application.LoadLevel(SceneName);
		}
	}

	void OnMouseDown () {
		Application.LoadLevel (SceneName);
	}
}
