/// <summary>
/// What NManagerPlatform asks of the device: web view, device data, back key and role data.
/// </summary>
public interface NPlatform
{
	void Init();
	void ShowWebView(string url, int x, int y, int width, int height);
	void CloseWebView();
	NDeviceData DeviceMessage(string json);
	void KeyBack();
	void RoleData(string json);
}
