/*
 * Checks the generic messenger with xUnit: listeners of one message run in the order they were
 * added, removing one stops its calls, and a message bound to one argument type refuses another.
 * Each test resets the program's static state first.
 */
using System;
using System.Collections.Generic;
using Xunit;

// The engine's and the messenger's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MessengerTests
{
	/// <summary>
	/// Runs before every test, since xUnit builds a new instance for each one.
	/// </summary>
	public MessengerTests()
	{
		// A fresh run, so that no listener of another test is left.
		Program.Start();
	}

	[Fact]
	public void BroadcastReachesTheListenersThereAreAndNobodyOnceTheLastIsGone()
	{
		List<string> heard = new List<string>();
		Callback<int> first = n => heard.Add("first " + n);
		Callback<int> second = n => heard.Add("second " + n);
		Messenger<int>.AddListener(MessengerMessageType.PointsScored, first);
		Messenger<int>.AddListener(MessengerMessageType.PointsScored, second);
		Messenger<int>.Broadcast(MessengerMessageType.PointsScored, 1);
		Messenger<int>.RemoveListener(MessengerMessageType.PointsScored, first);
		Messenger<int>.Broadcast(MessengerMessageType.PointsScored, 2);
		Messenger<int>.RemoveListener(MessengerMessageType.PointsScored, second);
		// With no listener left, this broadcast in the default mode reaches nobody and raises no
		// error.
		Messenger<int>.Broadcast(MessengerMessageType.PointsScored, 3);

		// Calls follow the order of adding, and after its removal first no longer hears 2.
		Assert.Equal(new[] { "first 1", "second 1", "second 2" }, heard);
		Assert.Throws<InvalidOperationException>(() => Messenger<int>.Broadcast(MessengerMessageType.PointsScored, 4, MessengerMode.REQUIRE_LISTENER));
	}

	[Fact]
	public void AnotherTypeOrAMissingListenerIsRefused()
	{
		Callback<int> listener = n => { };
		Messenger<int>.AddListener(MessengerMessageType.SetTime, listener);

		// SetTime now holds an int listener, so float use of it throws, while LevelBegins has none
		// and throws only under REQUIRE_LISTENER.
		Assert.Throws<InvalidOperationException>(() => Messenger<float>.AddListener(MessengerMessageType.SetTime, f => { }));
		Assert.Throws<InvalidOperationException>(() => Messenger<float>.Broadcast(MessengerMessageType.SetTime, 1f));
		Assert.Throws<InvalidOperationException>(() => Messenger<float>.Broadcast(MessengerMessageType.LevelBegins, 0f, MessengerMode.REQUIRE_LISTENER));
		Messenger<float>.Broadcast(MessengerMessageType.LevelBegins, 0f);
		Messenger<int>.RemoveListener(MessengerMessageType.SetTime, listener);
	}
}
