/*
 * Fills ten GUIText labels once on wake with the stored PlayerPrefs integers HighScore0 through
 * HighScore9.
 */
using UnityEngine;

public class HighScoreManagerScript : MonoBehaviour
{
	/// <summary>
	/// Each of the ten entries must reference a label, because Awake writes to indices 0 to 9
	/// without checks; a key that was never saved reads as 0.
	/// </summary>
	public GUIText[] Texts = new GUIText[10];

	public void Awake()
	{
		this.Texts[0].text = PlayerPrefs.GetInt("HighScore0").ToString();
		this.Texts[1].text = PlayerPrefs.GetInt("HighScore1").ToString();
		this.Texts[2].text = PlayerPrefs.GetInt("HighScore2").ToString();
		this.Texts[3].text = PlayerPrefs.GetInt("HighScore3").ToString();
		this.Texts[4].text = PlayerPrefs.GetInt("HighScore4").ToString();
		this.Texts[5].text = PlayerPrefs.GetInt("HighScore5").ToString();
		this.Texts[6].text = PlayerPrefs.GetInt("HighScore6").ToString();
		this.Texts[7].text = PlayerPrefs.GetInt("HighScore7").ToString();
		this.Texts[8].text = PlayerPrefs.GetInt("HighScore8").ToString();
		this.Texts[9].text = PlayerPrefs.GetInt("HighScore9").ToString();
	}
}
