/*
 * Checks each change to a table, shared by all Messenger<T> types, that maps a message type to its
 * combined listener delegate. The first add of a type creates an entry holding null; later adds
 * and removes must carry the same delegate type as the stored one; after a removal that leaves
 * null, OnListenerRemoved drops the entry, so an absent key and a null value both mean no
 * listeners.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The table that every Messenger&lt;T&gt; shares, and the checks that keep one T to each message
/// type.
/// </summary>
public static class MessengerInternal
{
	public static Dictionary<MessengerMessageType, Delegate> eventTable = new Dictionary<MessengerMessageType, Delegate>();

	/// <summary>
	/// A broadcast that nobody listens to passes quietly, since the game broadcasts before any
	/// listener exists.
	/// </summary>
	public const MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	public static void OnListenerAdding(MessengerMessageType eventType, Delegate listenerBeingAdded)
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d))
		{
			// The null placeholder lets the caller combine the new listener into the entry; a
			// stored null also accepts a delegate of any type.
			eventTable.Add(eventType, null);
		}
		else if (d != null && d.GetType() != listenerBeingAdded.GetType())
		{
			throw new InvalidOperationException(string.Format("Adding a {0} listener for {1}, whose listeners are {2}.", listenerBeingAdded.GetType(), eventType, d.GetType()));
		}
	}

	public static void OnListenerRemoving(MessengerMessageType eventType, Delegate listenerBeingRemoved)
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d))
		{
			throw new InvalidOperationException(string.Format("Removing a {0} listener for {1}, which has no listeners.", listenerBeingRemoved.GetType(), eventType));
		}
		if (d != null && d.GetType() != listenerBeingRemoved.GetType())
		{
			throw new InvalidOperationException(string.Format("Removing a {0} listener for {1}, whose listeners are {2}.", listenerBeingRemoved.GetType(), eventType, d.GetType()));
		}
	}

	/// <summary>
	/// The indexer throws KeyNotFoundException on an absent type, so this must follow
	/// OnListenerRemoving, which throws first in that case.
	/// </summary>
	public static void OnListenerRemoved(MessengerMessageType eventType)
	{
		if (eventTable[eventType] == null)
		{
			eventTable.Remove(eventType);
		}
	}

	public static void OnBroadcasting(MessengerMessageType eventType, MessengerMode mode)
	{
		// Only REQUIRE_LISTENER can fail here, and an entry holding null still counts as present.
		if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
		{
			throw new InvalidOperationException(string.Format("Broadcasting {0}, which has no listeners.", eventType));
		}
	}

	public static Exception CreateBroadcastSignatureException(MessengerMessageType eventType)
	{
		// This also reads with the indexer, so it must only be called for a type already in the
		// table.
		Delegate d = eventTable[eventType];
		return new InvalidOperationException(string.Format("Broadcasting {0} with another type than its listeners, which are {1}.", eventType, d == null ? "none" : d.GetType().ToString()));
	}
}
