using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Login screen after the way of logging in is chosen: the server list, the announcement, then the
/// start button. Start logs in (as a guest when the view was opened with "_loginGuest") to the
/// chosen server, checks the config data and goes to the lobby through the loading scene.
/// </summary>
public class UILoginOperation : NViewBase
{
	public NListTreeView serverList;
	public UILabel serverLabel;
	public GameObject loginButton;

	private bool _loginGuest;
	private bool _announced;

	public override void OpenPanel()
	{
		base.OpenPanel();
		_loginGuest = NContainerLogin.Instance.TryCurrentViewDataKey("_loginGuest");
		NManagerResource.Instance.LoadServerList(NCymevelData.GetGameInformationURL(), ShowServers);
		// The announcement comes first, once: Back from it opens this view again.
		if (!_announced)
		{
			_announced = true;
			loginButton.SetActive(false);
			NContainerLogin.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIAnnouncement");
		}
	}

	// UIAnnouncement calls this with 0 when it closes: the start button (the only one) shows.
	public void ShowLoginButton(int index)
	{
		loginButton.SetActive(true);
	}

	void ShowServers(bool result)
	{
		var servers = NManagerResource.Instance.ServerInfos;
		for (int i = 0; i < servers.Count; i++)
		{
			serverList.AddItem(servers[i], i, ButtonServer);
		}
		// The server entered last time, else the first one.
		int index = NManagerResource.Instance.ServerIndexByServerId(NLoginData.serverid.ToString());
		if (servers.Count > 0)
		{
			ButtonServer(index < 0 ? 0 : index);
		}
	}

	void ButtonServer(int index)
	{
		NServerInfo info = NManagerResource.Instance.ServerInfos[index];
		NLoginData.serverid = info.gameserverid;
		NLoginData.serverName = info.gameservername;
		serverLabel.text = info.gameservername;
	}

	void ButtonLogin()
	{
		Log.Info("ButtonLogin guest:{0} server:{1}", _loginGuest, NLoginData.serverid);
		NViewContainerBase.Instance.RunViewWait();
		if (_loginGuest)
		{
			NRequest.GuestLogin(LoginResult);
		}
		else
		{
			NRequest.NetUserLogin((result, response) =>
			{
				if (result && response.IsSelectUserData)
				{
					ChooseAccount(response.BindingData);
					return;
				}
				LoginResult(result);
			});
		}
	}

	// The platform account and this device's guest both hold data: the player keeps one (1 or 2),
	// and the server binds the guest to it.
	void ChooseAccount(MtBindingData accounts)
	{
		NViewContainerBase.Instance.CloseViewWait();
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("SinaAuthoriztion", accounts);
		data.Add("SinaAuthoriztionDelegate", (Callback<int>)(index =>
		{
			NViewContainerBase.Instance.RunViewWait();
			NRequest.GuestBindId(index, () => LoginResult(true));
		}));
		NContainerLogin.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UISinaAuthorization", data);
	}

	// A failed login was already reported by the net error handler; its dialog stays over the wait
	// view, which is closed only when nothing came above it.
	void LoginResult(bool result)
	{
		if (!result)
		{
			if ((string)NViewContainerBase.Instance.CurrentViewData("panelName") == "UIWait")
			{
				NViewContainerBase.Instance.CloseViewWait();
			}
			return;
		}
		NRequest.NetConfigCheck(() =>
		{
			NViewContainerBase.Instance.CloseViewWait();
			NManagerScene.RunLobbyScene();
		});
	}
}
