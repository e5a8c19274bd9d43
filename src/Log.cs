using UnityEngine;

/// <summary>
/// The game's logger: formats the message with its arguments and writes it through Debug.
/// </summary>
public static class Log
{
	public static void Info(string format, params object[] args)
	{
		Debug.Log(Format(format, args));
	}

	public static void Warning(string format, params object[] args)
	{
		Debug.LogWarning(Format(format, args));
	}

	public static void Error(string format, params object[] args)
	{
		Debug.LogError(Format(format, args));
	}

	static string Format(string format, object[] args)
	{
		if(args == null || args.Length == 0)
		{
			return format;
		}
		return string.Format(format, args);
	}
}
