using System;
using UnityEngine;

public class NAndroidPlatform : NPlatform
{
	public void Init()
	{
	}

	public void ShowWebView(string url, int x, int y, int width, int height)
	{
		Log.Info("ShowWebView : {0}", new object[]{url});
		// The screen size is passed with the rectangle so the Java side gets both the requested
		// area and the current screen dimensions.
		NUtils.CallAndroidStaticFunc("com.norbelio.util.NPlatform", "ShowWebView", new object[]{url, x, y, width, height, Screen.width, Screen.height});
	}

	public void CloseWebView()
	{
		Log.Info("CloseWebView", new object[0]);
		NUtils.CallAndroidStaticFunc("com.norbelio.util.NPlatform", "CloseWebView", new object[0]);
	}
	
	/// <summary>
	/// Asks the Android activity for device info as JSON. Returns null when parsing fails, so
	/// callers must handle null.
	/// </summary>
	public NDeviceData DeviceMessage(string jsonData)
	{
		string deviceMsg = NUtils.CallAndroidActivityFunc<string>("DeviceMessage", new object[]
		{
			jsonData
		});
		Log.Info("deviceMsg: {0}", new object[]{deviceMsg});
		NDeviceData result = null;
		try
		{
			result = NDeviceData.ToDeviceData(deviceMsg);
		}
		catch (Exception ex)
		{
			Log.Error("ToObject<NDeviceData> Error : {0}, deviceMsg : {1}", new object[]{ex.Message, deviceMsg});
		}
		return result;
	}

	public void KeyBack()
	{
		// The Android side shows its own exit dialog, and the game never quits by itself here.
		NUtils.CallAndroidActivityFunc("ShowExitDialog", new object[0]);
	}

	public void RoleData(string data)
	{
		NUtils.CallAndroidActivityFunc ("RoleData", new object[]{ data });
	}
}
