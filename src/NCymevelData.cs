using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The addresses of the server list, the product list and the announcement page, read from the
/// resource "Settings" (one "key=value" a line, '#' starts a comment).
/// </summary>
public static class NCymevelData
{
	public static string GetGameInformationURL()
	{
		return Setting("serverlist");
	}

	public static string GetProductIdURL()
	{
		return Setting("productlist");
	}

	public static string GetAnnounceMentURL()
	{
		return Setting("announcement");
	}

	// The RPC server ("host:port") used until the player picks another one.
	public static string GetRpcHostAndPort()
	{
		return Setting("rpc");
	}

	private static string Setting(string key)
	{
		TextAsset settings = Resources.Load("Settings") as TextAsset;
		if (settings == null)
		{
			Log.Error("Settings not found!");
			return string.Empty;
		}
		foreach (string line in settings.text.Split('\n'))
		{
			int nIndex = line.IndexOf('=');
			if (!line.StartsWith("#") && nIndex > 0 && line.Substring(0, nIndex).Trim() == key)
			{
				return line.Substring(nIndex + 1).Trim();
			}
		}
		Log.Error("Setting {0} not found!", key);
		return string.Empty;
	}
}
