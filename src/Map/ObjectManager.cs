using System;
using System.Collections.Generic;

/// <summary>
/// Gives the objects that the client makes their instance ids, which the server then keeps.
/// </summary>
public static class ObjectManager
{
	static Dictionary<Type, ulong> _lastInstanceIDs = new Dictionary<Type, ulong>();

	/// <summary>
	/// An id from the server's clock in milliseconds, larger than any given before for the type.
	/// </summary>
	public static ulong CreateInstanceID(Type type)
	{
		ulong last;
		_lastInstanceIDs.TryGetValue(type, out last);
		ulong id = Math.Max(Timer.GetTimeStamp(), last + 1);
		_lastInstanceIDs[type] = id;
		return id;
	}
}
