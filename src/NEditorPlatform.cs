/*
 * NPlatform version in which every call does nothing except DeviceMessage. DeviceMessage ignores
 * its argument and returns a new NDeviceData filled with fixed values.
 */
using UnityEngine;

public class NEditorPlatform : NPlatform
{
	public void Init()
	{
	}

	public void OpenMark (string url)
	{

	}

	public void ShowWebView(string url, int x, int y, int width, int height)
	{
	}

	public void CloseWebView()
	{
	}

	public NDeviceData DeviceMessage(string jsonData)
	{
		NDeviceData nDeviceData = new NDeviceData();
		nDeviceData.AppId = "YOUR_APP_ID";
		// This ChannelId matches one of the cases in NManagerPlatform.PlatformDefine, so it maps
		// to a defined platform.
		nDeviceData.ChannelId = 200802300;
		nDeviceData.ChildChannel = 2;
		nDeviceData.Mac = "macAddress";
		nDeviceData.IpString = "ipString";
		nDeviceData.IDFA = "IDFA";
		nDeviceData.IDFV = "IDFV";
		return nDeviceData;
	}

	public void KeyBack()
	{
	}

	public void RoleData(string data)
	{
	}
}
