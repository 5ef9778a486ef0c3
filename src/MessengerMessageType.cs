 

/// <summary>
/// Message types passed through the Messenger.
/// </summary>
public enum MessengerMessageType 
{ 
	/// <summary>
	/// PointsScored and SetPoints both carry an int; the first is added to the running score and
	/// the second replaces it outright.
	/// </summary>
	PointsScored,
	SetPoints,
	ShowScore,
	ShowHighScore,
	SetTime,
	AddToTime,
	ShowLevelEnd,
	LevelEnds,
	LevelBegins,
	PauseGame,
	ResumeGame,
	ReloadLevel,
	PlayerRunsOutOfTime,
	AwardTimeBonus,
	LevelKeyCollected,
	PlayerDies,
	PlayMenuMusic,
	StopMenuMusic,
	DisableControls,
	EnableControls,
	PlayOutOfTimeSound,
	PlayCollectableSound,
	PlayKeySound,
	SetEndOfLevelScore,
	ResetLevelStartScore
};
