using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The Sina account. A request stores its callback under a key; the answer arrives through
/// NSocialManagerHelper and reaches that callback as a parsed JSON object, or null on failure.
/// </summary>
public class NSocialManager : NManagerBase
{
	private NSocial _social;
	private Dictionary<string, Callback<Dictionary<string, object>>> _delegateMap = new Dictionary<string, Callback<Dictionary<string, object>>>();

	public static NSocialManager Instance
	{
		get
		{
			NSocialManager nSocialManager = NManagerBase.GetManagerByType(EManagerType.EMT_Social) as NSocialManager;
			if (nSocialManager == null)
			{
				nSocialManager = new NSocialManager();
				NManagerBase.SetManagerByType(EManagerType.EMT_Social, nSocialManager);
				nSocialManager.Init();
			}
			return nSocialManager;
		}
	}
	private NSocialManager() {}

	private void Init()
	{
		// The device sends the Sina_* answers to this object by name.
		GameObject gameObject = new GameObject("NSocialManagerHelper");
		gameObject.AddComponent<NSocialManagerHelper>();
		_social = NSocialSina.InstanceSocialSina;
	}

	public bool IsLogined()
	{
		return _social.IsLogined();
	}

	/// <summary>
	/// Runs the action at once when logged in, otherwise after a successful login.
	/// </summary>
	public void SocialFunction(Callback action)
	{
		if (IsLogined())
		{
			action();
			return;
		}
		_delegateMap["LoginDelegate"] = response =>
		{
			if (response != null)
			{
				action();
			}
		};
		_social.Login();
	}

	/// <summary>
	/// The friends the answer lists are kept in NManagerRole.FriendMap by their Sina id (the rank list
	/// asks for them) before the callback gets the answer.
	/// </summary>
	public void GetFriend(Callback<Dictionary<string, object>> callback)
	{
		_delegateMap["GetFriendDelegate"] = response =>
		{
			object users;
			if (response != null && response.TryGetValue("users", out users))
			{
				foreach (Dictionary<string, object> user in (List<object>)users)
				{
					string sinaId = user["uid"].ToString();
					NManagerRole.Instance.FriendMap[sinaId] = Friend.CreateBuilder().SetSinaId(sinaId).SetPlayerName(user["screen_name"] as string).Build();
				}
			}
			callback(response);
		};
		_social.GetFriend();
	}

	public void StartGame()
	{
		_social.StartGame();
	}

	public void SendWeibo(Callback<Dictionary<string, object>> callback, string text, string linkUrl)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["text"] = text;
		data["url"] = linkUrl;
		_delegateMap["SendWeiboDelegate"] = callback;
		_social.SendWeibo(Json.Serialize(data));
	}

	public void Gift(Callback<Dictionary<string, object>> callback, string socialId, string giftKey, string title, int count, string text1, string text2)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["socialId"] = socialId;
		data["giftKey"] = giftKey;
		data["title"] = title;
		data["count"] = count;
		data["text1"] = text1;
		data["text2"] = text2;
		_delegateMap["GiftDelegate"] = callback;
		_social.Gift(Json.Serialize(data));
	}

	// The answer lists the ids the invitation went to under "uids".
	public void Invite(Callback<Dictionary<string, object>> callback, string text)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["text"] = text;
		_delegateMap["InvateDelegate"] = callback;
		_social.Invite(Json.Serialize(data));
	}

	public void HandleLogin(string msg)
	{
		HandleSocialDelegate("LoginDelegate", msg);
	}

	public void HandleSocialUserData(string msg)
	{
		HandleSocialDelegate("SocialUserDataDelegate", msg);
	}

	public void HandleCreateFriend(string msg)
	{
		HandleSocialDelegate("CreateFriendDelegate", msg);
	}

	public void HandleGetFriend(string msg)
	{
		HandleSocialDelegate("GetFriendDelegate", msg);
	}

	public void HandleUpdateScores(string msg)
	{
		HandleSocialDelegate("UpdateScoresDelegate", msg);
	}

	public void HandleRepost(string msg)
	{
		HandleSocialDelegate("RepostDelegate", msg);
	}

	public void HandleGift(string msg)
	{
		HandleSocialDelegate("GiftDelegate", msg);
	}

	public void HandleSendWeibo(string msg)
	{
		HandleSocialDelegate("SendWeiboDelegate", msg);
	}

	public void HandleInvate(string msg)
	{
		HandleSocialDelegate("InvateDelegate", msg);
	}

	public void HandleSocialIconUrl(string msg)
	{
		HandleSocialDelegate("SocialIconUrlDelegate", msg);
	}

	/// <summary>
	/// Calls, once, the callback stored under the key. A payload that is not a JSON object means failure.
	/// </summary>
	public void HandleSocialDelegate(string delegateKey, string msg)
	{
		Callback<Dictionary<string, object>> callback;
		if (!_delegateMap.TryGetValue(delegateKey, out callback))
		{
			Log.Info("No {0} waiting", delegateKey);
			return;
		}
		_delegateMap.Remove(delegateKey);
		callback(Json.Deserialize(msg) as Dictionary<string, object>);
	}
}
