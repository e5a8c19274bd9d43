using System.Collections.Generic;

/// <summary>
/// Events by name: every listener added for a name runs when that name is broadcast.
/// </summary>
public static class Messenger
{
	private static Dictionary<string, Callback> _eventMap = new Dictionary<string, Callback>();

	public static void AddListener(string eventType, Callback handler)
	{
		Callback callback;
		_eventMap.TryGetValue(eventType, out callback);
		_eventMap[eventType] = callback + handler;
	}

	/// <summary>
	/// An event nobody listens to is ignored.
	/// </summary>
	public static void Broadcast(string eventType)
	{
		Callback callback;
		if (_eventMap.TryGetValue(eventType, out callback))
		{
			callback();
		}
	}
}
