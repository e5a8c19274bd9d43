/*
 * Forwards incoming Sina event messages to NSocialManager.Instance, with one private single-string
 * method per event and none of them called in this code. Each Sina_ method first logs that the
 * event arrived, then passes the raw message on unchanged. Sina_Rank is the one exception: it goes
 * through the generic HandleSocialDelegate under the name FriendRankDelegate instead of a
 * dedicated handler.
 */
using UnityEngine;
using cn.sharesdk.unity3d; 

public sealed class NSocialManagerHelper : MonoBehaviour{
	private void Awake()
    {
		// Keeping this object across scene loads means its handlers are still there to receive
		// messages after a scene change.
		DontDestroyOnLoad(gameObject);
	}

	private void Sina_Login(string msg){
		Log.Info ("Sina_Login receipt ...");
		NSocialManager.Instance.HandleLogin(msg);
	}
	
	private void Sina_SocialUserData(string msg){
		Log.Info ("Sina_SocialUserData receipt ...");
		NSocialManager.Instance.HandleSocialUserData(msg);
	}
	
	private void Sina_CreatFriend(string msg){
		Log.Info ("Sina_CreateFriend receipt ...");
        NSocialManager.Instance.HandleCreateFriend(msg);
	}
	
	private void Sina_Friends(string msg){
		Log.Info ("Sina_Friends receipt ...");
		NSocialManager.Instance.HandleGetFriend(msg);
	}
	
	private void Sina_UpdateScore(string msg){
		Log.Info ("Sina_UpdateScore receipt ...");
		NSocialManager.Instance.HandleUpdateScores(msg);
	}
	
    private void Sina_Repost(string msg)
    {
        Log.Info("Sina_Repost receipt ...");
        NSocialManager.Instance.HandleRepost(msg);
    }

    private void Sina_Gift(string msg)
    {
        Log.Info("Sina_Gift receipt ...");
        NSocialManager.Instance.HandleGift(msg);
    }

    private void Sina_SendWeibo(string msg)
    {
        Log.Info("Sina_SendWeibo receipt ...");
        NSocialManager.Instance.HandleSendWeibo(msg);
    }

    private void Sina_Rank(string msg)
    {
        Log.Info("Sina_Rank receipt ...");
        // The FriendRankDelegate string selects which delegate HandleSocialDelegate uses, so it
        // must match the name that method expects.
        NSocialManager.Instance.HandleSocialDelegate("FriendRankDelegate", msg);
    }

    private void Sina_Invate(string msg)
    {
        Log.Info("Sina_Invate receipt ...");
        NSocialManager.Instance.HandleInvate(msg);
    }

    private void Sina_IconUrl(string msg)
    {
        Log.Info("Sina_IconUrl receipt ...");
        NSocialManager.Instance.HandleSocialIconUrl(msg);
    }

    /// <summary>
    /// Logs the data on every platform. On Android it then hands the data to the AndroidUtils
    /// singleton's onActionCallback. On iPhone the branch is empty, so the data is only logged.
    /// </summary>
    private void _callback(string data)
    {
        Log.Info("Social callback .. {0}", data);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            cn.sharesdk.unity3d.AndroidUtils.getInstance().onActionCallback(data);
        }
    }
}
