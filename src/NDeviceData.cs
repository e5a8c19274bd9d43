/*
 * Holds the device and channel values that the native side reports. ToDeviceData fills them from a
 * JSON object string using MiniJSON. Each property is set only when its key is present, so absent
 * keys leave strings null and ints zero.
 */
using MiniJSON;
using System.Collections.Generic;

public class NDeviceData
{
	public string AppId
    {
		get;
		set;
	}

	public string Mac
    {
		get;
		set;
	}

	public int ChannelId
    {
		get;
		set;
	}

	public int ChildChannel
    {
		get;
		set;
	}

	public string IpString
    {
		get;
		set;
	}

	public string IDFA
    {
		get;
		set;
	}

	public string IDFV
    {
		get;
		set;
	}

	public static NDeviceData ToDeviceData(string msg)
	{
		NDeviceData deviceData = new NDeviceData();
		// If msg is not a JSON object, the cast gives null and the next ContainsKey throws;
		// NAndroidPlatform.DeviceMessage catches that.
		Dictionary<string, object> dictionary = Json.Deserialize(msg) as Dictionary<string, object>;
		if (dictionary.ContainsKey("AppId"))
        {
			deviceData.AppId = dictionary["AppId"].ToString();
		}
		if (dictionary.ContainsKey("Mac"))
        {
			deviceData.Mac = dictionary["Mac"].ToString();
		}
		if (dictionary.ContainsKey("ChannelId"))
        {
			// The value is parsed from its string form, so a JSON 42 or "42" both give 42. Any
			// other text throws FormatException.
			deviceData.ChannelId = int.Parse(dictionary["ChannelId"].ToString());
		}
		if (dictionary.ContainsKey("ChildChannel"))
        {
			deviceData.ChildChannel = int.Parse(dictionary["ChildChannel"].ToString());
		}
		if (dictionary.ContainsKey("IpString"))
        {
			deviceData.IpString = dictionary["IpString"].ToString();
		}
		if (dictionary.ContainsKey("IDFA"))
        {
			deviceData.IDFA = dictionary["IDFA"].ToString();
		}
		if (dictionary.ContainsKey("IDFV"))
        {
			deviceData.IDFV = dictionary["IDFV"].ToString();
		}
		return deviceData;
	}
}
