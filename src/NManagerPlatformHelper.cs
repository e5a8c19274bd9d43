/*
 * Unity component that NManagerPlatform.Init attaches to the NPlatformHelper GameObject. Each
 * private method takes one string and responds to a platform event. Account switch and logout
 * reload the login scene, and pay results go to NManagerStore. Background and foreground events
 * pair NTalkingData.OnEnd with OnStart, and LoginResult reports success or failure through
 * NManagerPlatform's LoginDelegate.
 */
using System;
using UnityEngine;

public sealed class NManagerPlatformHelper : MonoBehaviour
{
	private void Awake()
	{
		// The component is kept across scene loads, so these handlers still exist after the login
		// scene is reloaded.
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void SwitchAccount(string msg)
	{
		NManagerGame.ReloadSceneLogin();
	}
	
	private void ExitGameResult(string msg)
	{
		
	}

	private void LogoutResult(string msg)
	{
		NManagerGame.ReloadSceneLogin();
	}

	private void LoginResult(string msg)
	{
        Log.Info("LoginResult received");
		try
		{
			NLoginData nLoginData = NLoginData.ToLoginData(msg);
			if (nLoginData == null)
			{
				Log.Error("logMsg == null");
			}
			// A result of 0 reports failure. Any other value stores the parsed data and reports
			// success. An exception anywhere in the try, including one from the delegate itself,
			// reports false.
			if (nLoginData.result == 0)
			{
				NManagerPlatform.Instance.LoginDelegate(false);
			}
			else
			{
				NManagerPlatform.LoginData = nLoginData;
                NManagerPlatform.Instance.LoginDelegate(true);
			}
		}
		catch (Exception ex)
        {
            Log.Error("parse LoginResult Error! {0}, {1}", ex.Message, ex.StackTrace);
			NManagerPlatform.Instance.LoginDelegate(false);
		}
	}

	private void PayResult(string payData)
	{
		NManagerStore.Instance.LJPayData(payData);
	}

	private void EnterBackground(string msg)
	{
		Log.Info("EnterBackground ---->>>");
        
        NTalkingData.OnEnd();
	}

	private void EnterForeground(string msg)
	{
		Log.Info("EenterForeground ---<<<");

        NTalkingData.OnStart();
	}
}
