/// <summary>
/// Instead of regular Action structures, we use Callbacks which will always
/// pass type.  Having one delegate for a callback of a given type means we can
/// store and pass it around.  So when adding a listener you'd type
/// 
/// Messenger&lt;float&gt;.AddListener
/// (
///     MessengerMessageType.PlayerDies,
///     new Callback&lt;float&gt;(your method here)
/// );
/// 
/// where your method has a float argument in it.  Remember it doesn't have to
/// be strictly a float - any type you like can be used.
/// </summary>
/// <param name='arg1'>
/// Arg1.
/// </param>
public delegate void Callback<T>(T arg1);
