/*
 * Keeps the player's score and a saved ten-entry high-score table, and plays the menu music and
 * sound effects, all driven by Messenger events. The object survives scene loads; Awake reads the
 * table from PlayerPrefs and then opens the main menu. Every score change recomputes
 * CurrentPosition, the rank the score would take, and Die uses that rank to insert the score and
 * write the table back. EndOfLastLevelPoints holds the score from the last level end, so a reload
 * or a timeout can restore it.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public AudioSource MenuMusic;
	public AudioSource[] CollectableSounds;
	public AudioSource OutOfTimeSound;
	public AudioSource KeySound;

	/// <summary>
	/// Ten best scores, highest first; Die keeps that order by shifting lower entries down one slot
	/// before inserting.
	/// </summary>
	int[] HighScores = new int[10];
	int Points;
	int EndOfLastLevelPoints;
	/// <summary>
	/// Index the current score would take in HighScores, or 10 when it beats none of them;
	/// recomputed on every score change.
	/// </summary>
	int CurrentPosition;
	
	void Awake()
	{
		iPhoneSettings.screenCanDarken= false;	 //Turn darkening off
		
		DontDestroyOnLoad(this);
		// PlayerPrefs.GetInt returns 0 for a key never saved, so a first run starts with an
		// all-zero table.
		HighScores[0] = PlayerPrefs.GetInt("HighScore0");
		HighScores[1] = PlayerPrefs.GetInt("HighScore1");
		HighScores[2] = PlayerPrefs.GetInt("HighScore2");
		HighScores[3] = PlayerPrefs.GetInt("HighScore3");
		HighScores[4] = PlayerPrefs.GetInt("HighScore4");
		HighScores[5] = PlayerPrefs.GetInt("HighScore5");
		HighScores[6] = PlayerPrefs.GetInt("HighScore6");
		HighScores[7] = PlayerPrefs.GetInt("HighScore7");
		HighScores[8] = PlayerPrefs.GetInt("HighScore8");
		HighScores[9] = PlayerPrefs.GetInt("HighScore9");
		
		
		Messenger<int>.Broadcast(MessengerMessageType.ShowScore, Points);
		Messenger<int>.Broadcast(MessengerMessageType.ShowHighScore, HighScores[0]);
		// The null check covers an object with no menu music assigned.
		if (MenuMusic != null)
			if (MenuMusic.isPlaying)
			{
				MenuMusic.Stop();
			}

		// The object persists across this load, so the score state carries into the menu and later
		// levels.
		Application.LoadLevel("Main_Menu");
	}

	void OnEnable()
	{
		Messenger<int>.AddListener(MessengerMessageType.PointsScored, AddPointsToScore);
		Messenger<int>.AddListener(MessengerMessageType.SetPoints, SetPoints);
		Messenger<float>.AddListener(MessengerMessageType.PlayerDies, Die);
		Messenger<float>.AddListener(MessengerMessageType.PlayerRunsOutOfTime, ResetScore);
		Messenger<float>.AddListener(MessengerMessageType.ReloadLevel, ResetScore);
		Messenger<float>.AddListener(MessengerMessageType.SetEndOfLevelScore, SetEndOfLevelScore);
		Messenger<float>.AddListener(MessengerMessageType.PlayMenuMusic, PlayMenuMusic);
		Messenger<float>.AddListener(MessengerMessageType.StopMenuMusic, StopMenuMusic);
		Messenger<float>.AddListener(MessengerMessageType.PlayOutOfTimeSound, PlayOutOfTimeSound);
		Messenger<float>.AddListener(MessengerMessageType.PlayCollectableSound, PlayCollectableSound);
		Messenger<float>.AddListener(MessengerMessageType.PlayKeySound, PlayKeySound);
		Messenger<float>.AddListener(MessengerMessageType.ResetLevelStartScore, ResetLevelStartScore);
		
		Messenger<int>.Broadcast(MessengerMessageType.ShowScore, Points);
		Messenger<int>.Broadcast(MessengerMessageType.ShowHighScore, HighScores[0]);
	}

	void OnDisable()
	{
		Messenger<int>.RemoveListener(MessengerMessageType.PointsScored, AddPointsToScore);
		Messenger<int>.RemoveListener(MessengerMessageType.SetPoints, SetPoints);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayerDies, Die);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayerRunsOutOfTime, ResetScore);
		Messenger<float>.RemoveListener(MessengerMessageType.ReloadLevel, ResetScore);
		Messenger<float>.RemoveListener(MessengerMessageType.SetEndOfLevelScore, SetEndOfLevelScore);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayMenuMusic, PlayMenuMusic);
		Messenger<float>.RemoveListener(MessengerMessageType.StopMenuMusic, StopMenuMusic);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayOutOfTimeSound, PlayOutOfTimeSound);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayCollectableSound, PlayCollectableSound);
		Messenger<float>.RemoveListener(MessengerMessageType.PlayKeySound, PlayKeySound);
		Messenger<float>.RemoveListener(MessengerMessageType.ResetLevelStartScore, ResetLevelStartScore);
	}

	void ResetLevelStartScore(float f)
	{
		EndOfLastLevelPoints = 0;
	}

	void PlayKeySound(float f)
	{
		KeySound.Play();
	}

	void PlayOutOfTimeSound(float f)
	{
		OutOfTimeSound.Play();
	}

	void PlayCollectableSound(float f)
	{
		// The int overload excludes the upper bound, so i falls in 0..Length-1; the clamp only
		// caps it at the last index.
		int i = Random.RandomRange(0,CollectableSounds.Length);
		if (i > (CollectableSounds.Length-1))
		{
			i = CollectableSounds.Length -1;
		}
		if (CollectableSounds[i] != null)
		{
			CollectableSounds[i].Play();
		}
	}


	void PlayMenuMusic(float f)
	{
		Debug.Log("Play Menu Music");
		if (MenuMusic.isPlaying==false)
		{
			MenuMusic.Play();
		}
	}

	void StopMenuMusic(float f)
	{
		MenuMusic.Stop();
	}

	void SetEndOfLevelScore(float f)
	{
		EndOfLastLevelPoints = Points;
	}

	void ResetScore(float F)
	{
		// Goes through SetPoints rather than assigning Points, so the rank is recomputed and the
		// restored score is broadcast.
		SetPoints(EndOfLastLevelPoints);
	}

	void Die(float f)
	{
		//save high score
		if(CurrentPosition<10)
		{
			// Example: rank 2 copies entries 8..2 down into 9..3, dropping the old tenth score,
			// then writes Points into slot 2.
			for (int i=9; i>CurrentPosition; i--)
			{
				HighScores[i]= HighScores[i-1];
			}
			HighScores[CurrentPosition]= Points;
		}

		
		//save to PlayerPrefs
		PlayerPrefs.SetInt("HighScore0", HighScores[0]);
		PlayerPrefs.SetInt("HighScore1", HighScores[1]);
		PlayerPrefs.SetInt("HighScore2", HighScores[2]);
		PlayerPrefs.SetInt("HighScore3", HighScores[3]);
		PlayerPrefs.SetInt("HighScore4", HighScores[4]);
		PlayerPrefs.SetInt("HighScore5", HighScores[5]);
		PlayerPrefs.SetInt("HighScore6", HighScores[6]);
		PlayerPrefs.SetInt("HighScore7", HighScores[7]);
		PlayerPrefs.SetInt("HighScore8", HighScores[8]);
		PlayerPrefs.SetInt("HighScore9", HighScores[9]);
	}
	
	void AddPointsToScore(int P)
	{
		// Example: a table of 500, 300, 200 and then zeros, with a new total of 250, leaves
		// CurrentPosition at 2, the first entry it exceeds.
		CurrentPosition = 10;
		Points += P;
		if (Points > HighScores[0])
		{
			CurrentPosition = 0;
			Messenger<int>.Broadcast(MessengerMessageType.ShowHighScore, HighScores[0]);
		} else
		{
			// The loop starts at 1 because slot 0 was checked above; the CurrentPosition test
			// keeps only the first match.
			for (int i = 1; i < 10 ; i++)
			{
				if(Points > HighScores[i] && CurrentPosition ==10)
				{
					CurrentPosition = i;
				}
			}
		}
		Messenger<int>.Broadcast(MessengerMessageType.ShowScore, Points);
	}

	void SetPoints(int P)
	{
		CurrentPosition = 10;
		Points = P;
		if (Points > HighScores[0])
		{
			CurrentPosition = 0;
			Messenger<int>.Broadcast(MessengerMessageType.ShowHighScore, HighScores[0]);
		} else
		{
			for (int i = 0; i < 10 ; i++)
			{
				if(Points > HighScores[i] && CurrentPosition ==10)
				{
					CurrentPosition = i;
				}
			}
		}
		Messenger<int>.Broadcast(MessengerMessageType.ShowScore, Points);
	}
}
