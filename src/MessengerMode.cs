/// <summary>
/// Modes available for Messenger.
/// </summary>
public enum MessengerMode
{
	/// <summary>
	/// Don't require listener strict mode.
	/// </summary>
	DONT_REQUIRE_LISTENER,

	/// <summary>
	/// Require listener strict mode.
	/// </summary>
	REQUIRE_LISTENER,
}
