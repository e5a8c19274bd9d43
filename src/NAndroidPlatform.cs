/*
 * Android version of NPlatform. It sends web view, device-info, back-key and role calls to Java
 * through NUtils, either as static calls on the Java NPlatform class or as calls on the current
 * activity. Only DeviceMessage returns data: the activity's string reply, parsed into NDeviceData.
 */
using System;
using UnityEngine;

public class NAndroidPlatform : NPlatform
{
	public void Init()
	{
	}

	public void ShowWebView(string url, int x, int y, int width, int height)
	{
		Log.Info("ShowWebView : {0}", url);
		// The current screen size is sent along with the requested rectangle.
		NUtils.CallAndroidStaticFunc("com.norbelio.util.NPlatform", "ShowWebView", url, x, y, width, height, Screen.width, Screen.height);
	}

	public void CloseWebView()
	{
		Log.Info("CloseWebView");
		NUtils.CallAndroidStaticFunc("com.norbelio.util.NPlatform", "CloseWebView");
	}
	
	public NDeviceData DeviceMessage(string jsonData)
	{
		string deviceMsg = NUtils.CallAndroidActivityFunc<string>("DeviceMessage", jsonData);
		Log.Info("deviceMsg: {0}", deviceMsg);
		NDeviceData result = null;
		// If the reply does not parse, the error is logged and null is returned instead of an
		// exception.
		try
		{
			result = NDeviceData.ToDeviceData(deviceMsg);
		}
		catch (Exception ex)
		{
			Log.Error("ToObject<NDeviceData> Error : {0}, deviceMsg : {1}", ex.Message, deviceMsg);
		}
		return result;
	}

	public void KeyBack()
	{
		NUtils.CallAndroidActivityFunc("ShowExitDialog");
	}

	public void RoleData(string data)
	{
		NUtils.CallAndroidActivityFunc ("RoleData", data);
	}
}
