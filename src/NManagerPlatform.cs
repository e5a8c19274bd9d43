/*
 * Platform manager that routes login, web view, back-key, device and role calls to the platform
 * and login objects, which are created lazily and shared through static fields. Instance builds
 * the manager once, registers it with NManagerBase and runs Init. Init creates the NPlatformHelper
 * GameObject, whose NManagerPlatformHelper component handles platform events such as login
 * results. Login stores the caller's delegate; the helper later reads it through Instance and
 * records the parsed NLoginData in LoginData. DeviceData asks the platform once and caches the
 * answer, and PlatformDefine turns its ChannelId into an EPlatform value.
 */
using MiniJSON;
using System.Collections;
using UnityEngine;

public class NManagerPlatform : NManagerBase
{
    private static NPlatform _platformImpl = null;
    private static NLoginData _loginData;
    private static NDeviceData _deviceData;
    private NLoginDelegate _loginDelegate;
    private static NPlatformLogin _loginImpl;
    
    public static NManagerPlatform Instance
    {
        get
        {
            NManagerPlatform nManagerPlatform = NManagerBase.GetManagerByType(EManagerType.EMT_Platform) as NManagerPlatform;
            if (nManagerPlatform == null)
            {
                nManagerPlatform = new NManagerPlatform();
                // The manager is registered before Init runs, so any Instance read made during
                // Init gets this object rather than creating a second manager and helper.
                NManagerBase.SetManagerByType(EManagerType.EMT_Platform, nManagerPlatform);
                nManagerPlatform.Init();
            }
            return nManagerPlatform;
        }
    }
    private NManagerPlatform() {}
    private static NPlatform PlatformImpl
    {
        get
        {
            if (_platformImpl == null)
            {
                // Created and initialised on first use, then shared by every caller through the
                // static field.
                _platformImpl = new NAndroidPlatform();
                _platformImpl.Init();
            }
            return _platformImpl;
        }
    }
    public static NLoginData LoginData
    {
        get
        {
            return _loginData;
        }
        set
        { 
            _loginData = value;    
        }
    }
    public static NDeviceData DeviceData
    {
        get
        {
            if (_deviceData == null)
            {
                // A null result from DeviceMessage is not cached, so the next read asks the
                // platform again.
                _deviceData = PlatformImpl.DeviceMessage(string.Empty);
            }
            return _deviceData;
        }
    }
    public NLoginDelegate LoginDelegate
    {
        get
        {
            return _loginDelegate;
        }
        set
        {
            _loginDelegate = value;
        }
    }
    private static NPlatformLogin LoginImpl
    {
        get
        {
            if (_loginImpl == null)
            {
                // Created on first use and kept in the static field for all later login calls.
                _loginImpl = new NAndroidPlatformLogin();
            }
            return _loginImpl;
        }
    }
    
    public static EPlatform PlatformDefine()
    {
        // Maps the reported channel id to a platform through the listed cases; any other id gives
        // EP_NoDefine. For example, the 200802300 returned by NEditorPlatform matches a case.
        switch (DeviceData.ChannelId)
        {
            case 200800400:
                return EPlatform.EP_Android360;
            case 200800700:
                return EPlatform.EP_AndroidMi;
            case 200800600:
                return EPlatform.EP_AndroidBaidu;
            case 200800500:
                return EPlatform.EP_AndroidUc;
            case 200800800:
                return EPlatform.EP_AndroidWdj;
            case 200800200:
            return EPlatform.EP_Android91;
            case 200802300:
            return EPlatform.EP_AndroidSina;
            case 200800000:
            return EPlatform.EP_AndroidLJ;
            case 100802300:
            return EPlatform.EP_IOSSina;
            case 100800200:
            return EPlatform.EP_IOS91;
            case 100800300:
            return EPlatform.EP_IOSPP;
            case 100802400:
            return EPlatform.EP_IOSTongBuTui;
            case 100802500:
            return EPlatform.EP_IOSKuaiYong;
        }
        return EPlatform.EP_NoDefine;
    }

    /// <summary>
	/// 初始化sdk.
	/// </summary>
	private void Init()
	{   
		// Init runs only when Instance builds a new manager, so this GameObject is created once
		// per manager.
		GameObject gameObject = new GameObject("NPlatformHelper");
		gameObject.AddComponent<NManagerPlatformHelper>();

        // Paired with the NTalkingData.OnEnd and OnStart calls that the helper makes in
        // EnterBackground and EnterForeground.
        NTalkingData.OnStart();
	}
    /// <summary>
	/// 调用平台sdk中的登录接口
	/// </summary>
    public void Login(NLoginDelegate loginDelegate)
    {
        // The delegate must be stored before the login starts, because the helper's LoginResult
        // calls it through Instance when the outcome arrives.
        LoginDelegate = loginDelegate;
        NManagerPlatform.LoginImpl.Login();
    }
    /// <summary>
    ///  是否登录
    /// </summary>
    /// <returns></returns>
    public bool IsLogin()
    {
        return NManagerPlatform.LoginImpl.IsLogin();
    }
    /// <summary>
	/// 调用平台sdk中的登出接口
	/// </summary>
	public void Logout()
    {
        NManagerPlatform.LoginImpl.Logout();
    }
    /// <summary>
	/// 显示Web代理
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
	public void ShowWebView(string url, int x, int y, int width, int height)
	{
		PlatformImpl.ShowWebView(url, x, y, width, height);
	}
    /// <summary>
	/// 关闭Web代理
	/// </summary>
	public void CloseWebView()
	{
		PlatformImpl.CloseWebView();
    }
    /// <summary>
    /// 安卓返回键调用函数
    /// </summary>
    public void KeyBack()
	{
		PlatformImpl.KeyBack();
	}
    /// <summary>
	/// Send the data role to plant such as "新浪" and so on
	/// </summary>
	public void RoleData()
	{
        // Builds a five-key object from the current role and server (roleId, roleName, roleLevel,
        // zoneId, zoneName) and sends it to the platform as a JSON string. NManagerRole must
        // already hold UserInfo, since its fields are read directly.
        Hashtable hashtable = new Hashtable();
        hashtable["roleId"] = NManagerRole.Instance.UserInfo.PkUserId.ToString();
        hashtable["roleName"] = NManagerRole.Instance.UserInfo.NickName.ToString();
        hashtable["roleLevel"] = NManagerRole.Instance.UserInfo.Level.ToString();
        hashtable["zoneId"] = NLoginData.serverid;
        hashtable["zoneName"] = NLoginData.serverName.ToString();
        PlatformImpl.RoleData(MiniJSON.Json.Serialize(hashtable));
    }
}
