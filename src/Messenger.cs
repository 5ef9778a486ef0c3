/*
 * A typed event bus keyed by message type. Every Messenger<T> uses the one table held by
 * MessengerInternal and stores one combined Callback<T> per message. Listeners join or leave by
 * delegate combination, and Broadcast invokes the combined delegate with a single argument.
 */
using System;
using System.Collections.Generic;

public static class Messenger<T>
{
	private static Dictionary<MessengerMessageType, Delegate> eventTable;

	static Messenger()
	{
		// Every closed generic type points at the same table, so each message type must always be
		// used with one argument type.
		Messenger<T>.eventTable = MessengerInternal.eventTable;
	}

	public static void AddListener(MessengerMessageType eventType, Callback<T> handler)
	{
		MessengerInternal.OnListenerAdding(eventType, handler);
		// Delegate combination appends, so listeners run in subscription order; adding the same
		// handler twice makes it run twice.
		Messenger<T>.eventTable[eventType] = (Callback<T>)Messenger<T>.eventTable[eventType] + handler;
	}

	public static void Broadcast(MessengerMessageType eventType, T arg1)
	{
		Messenger<T>.Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
	}

	public static void Broadcast(MessengerMessageType eventType, T arg1, MessengerMode mode)
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate action;
		// A message with no table entry is ignored; an entry that is not a Callback<T> goes to the
		// exception instead of being invoked.
		if (Messenger<T>.eventTable.TryGetValue(eventType, out action))
		{
			Callback<T> callback = action as Callback<T>;
			if (callback != null)
			{
				callback(arg1);
			}
			else
			{
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}

	public static void RemoveListener(MessengerMessageType eventType, Callback<T> handler)
	{
		MessengerInternal.OnListenerRemoving(eventType, handler);
		// Delegate subtraction removes the last occurrence of the handler; removing one that was
		// never added leaves the list unchanged.
		Messenger<T>.eventTable[eventType] = (Callback<T>)Messenger<T>.eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}
}
