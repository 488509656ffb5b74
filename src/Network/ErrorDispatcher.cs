/*
 * Keeps one multicast delegate for each SDK error and invokes it when OnCaramelError receives that
 * error.
 */
using System.Collections.Generic;

/// <summary>
/// Calls the handlers registered for each error that the platform SDK raises.
/// </summary>
public static class ErrorDispatcher
{
	static Dictionary<Caramel.Error, Caramel.Handler> _handlers = new Dictionary<Caramel.Error, Caramel.Handler>();

	public static void AddCaramelErrorHandler(Caramel.Error error, Caramel.Handler handler)
	{
		Caramel.Handler handlers;
		// On a miss, handlers stays null, and null plus a handler is just that handler; adding the
		// same handler twice makes it run twice.
		_handlers.TryGetValue(error, out handlers);
		_handlers[error] = handlers + handler;
	}

	public static void RemoveCaramelErrorHandler(Caramel.Error error, Caramel.Handler handler)
	{
		Caramel.Handler handlers;
		if (_handlers.TryGetValue(error, out handlers))
		{
			// Removing the last handler leaves a null entry in the dictionary, which
			// OnCaramelError skips.
			_handlers[error] = handlers - handler;
		}
	}

	public static void OnCaramelError(Caramel.Error error)
	{
		Caramel.Handler handlers;
		if (_handlers.TryGetValue(error, out handlers) && handlers != null)
		{
			handlers();
		}
	}
}
