/*
 * Entry login view. On start it clears cached server info and friend data and starts loading the
 * server list and product info with empty callbacks. If the platform already reports a login, it
 * runs the platform login at once. Guest login opens UILoginOperation with a _loginGuest flag.
 * Platform login shows a wait indicator and calls the platform login; on success it replaces the
 * view with UILoginOperation, and on failure it shows message 204.
 */
using com.norbelio.ilovemt.proto.client;
using Google.ProtocolBuffers;
using System.Collections.Generic;


public class UIAuthLogin : NViewBase 
{
	void Start()
	{
		NManagerResource.Instance.ServerInfos.Clear();
		//reset platform state;
		NManagerRole.Instance.FriendMap.Clear();
		NManagerRole.Instance.FriendV.Clear();
		
		NManagerResource.Instance.LoadServerList(NCymevelData.GetGameInformationURL(),ans=>{});
        NManagerResource.Instance.LoadProductInfo(NCymevelData.GetProductIdURL(), param => { });
		
		if (NManagerPlatform.Instance.IsLogin())
		{
			ButtonAuthLogin();
		}
	}
	
	void ButtonGuestLogin()
	{
		Log.Info("ButtonGuestLogin...");
		NTalkingData.OnEventLogin("GuestLogin");
		
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("_loginGuest",1);//游客登陆
        NContainerLogin.Instance.RunView(EViewRunMode.EPRM_Replace, "UILoginOperation",param);   
    }
    void ButtonAuthLogin()
    {
		Log.Info("ButtonAuthLogin...");
		NViewContainerBase.Instance.RunViewWait ();
		NTalkingData.OnEventLogin("PlatformLogin");
		NManagerPlatform.Instance.Login(result=>
	                                {
										// The wait indicator opened before Login is closed first,
										// whatever the result.
										NViewContainerBase.Instance.CloseViewWait();
		                                if (result)
		                                {
											Log.Info("Login Ok!");
											NContainerLogin.Instance.RunView(EViewRunMode.EPRM_Replace, "UILoginOperation");

			//for weibo friend avatar
			if(NSocialManager.Instance.IsLogined())
			{
				NSocialManager.Instance.GetFriend(response=>{});
			}
		}
		                                else
		                                {
											// When IsSinaPlatform is true, the platform session is
											// also ended before the error message appears.
											if (NManagerGame.IsSinaPlatform())
											{
												NManagerPlatform.Instance.Logout();
											}

											Log.Info("Login Error");
											UIInfo.CreateInfo(204, UIInfo.ESpriteMode.ESM_None
				                          , UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, null);
										}
									});
    }

}
