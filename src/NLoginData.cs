using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The platform's login result, and the game and server the player logs in to.
/// </summary>
public class NLoginData
{
	public static int game_id;
	public static int serverid;
	public static string serverName = string.Empty;

	// 0 means the login failed.
	public int result;
	public string platform_user_id = string.Empty;
	public string platform_user_name = string.Empty;
	public string session = string.Empty;
	public string auth_code = string.Empty;

	/// <summary>
	/// Reads the platform's JSON object (keys named as the fields); null when it is not one.
	/// </summary>
	public static NLoginData ToLoginData(string json)
	{
		Dictionary<string, object> map = Json.Deserialize(json) as Dictionary<string, object>;
		if (map == null)
		{
			return null;
		}
		NLoginData loginData = new NLoginData();
		object value;
		if (map.TryGetValue("result", out value))
		{
			loginData.result = System.Convert.ToInt32(value);
		}
		loginData.platform_user_id = Text(map, "platform_user_id", loginData.platform_user_id);
		loginData.platform_user_name = Text(map, "platform_user_name", loginData.platform_user_name);
		loginData.session = Text(map, "session", loginData.session);
		loginData.auth_code = Text(map, "auth_code", loginData.auth_code);
		return loginData;
	}

	private static string Text(Dictionary<string, object> map, string key, string value)
	{
		object text;
		return map.TryGetValue(key, out text) && text != null ? text.ToString() : value;
	}
}
