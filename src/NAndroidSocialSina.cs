/*
 * Passes Sina social calls to an Android-side class. Every method calls
 * NUtils.CallAndroidInstanceFunc with the same class name string and a fixed method name, then any
 * arguments in their original order. Only IsLogined and SocialId read a result back, through the
 * generic overload; the other methods give the caller nothing.
 */
using UnityEngine;

public class NAndroidSocialSina :NSocial ,NSocialSinaBase{

	/// <summary>
	/// Init does nothing. NSocialSina still calls it once, right after it creates this object, so
	/// setup placed here runs before the first forwarded call.
	/// </summary>
	public void Init(){

	}

	public void Login(){
		NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "login");
	}

	/// <summary>
	/// The generic overload reads the Android method's result as a bool.
	/// </summary>
	public bool IsLogined(){
        return NUtils.CallAndroidInstanceFunc<bool>("com.cymevel.norbelio.NSinaSocial", "isLogin");
	}

	public void Logout(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "logout");
	}

	public string SocialId(){
        return NUtils.CallAndroidInstanceFunc<string>("com.cymevel.norbelio.NSinaSocial", "sinaId");
	}
	
	public void SocialUserData(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "sinaUserData");
	}

	public void SocialIcon(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "sinaIcon");
	}

	public void CreateFriend(string sinaId){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "createFriend", sinaId);
	}
	
	public void GetFriend(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "getFriends");
	}

	public void FriendRank(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "friendRank");
	}

	/// <summary>
	/// scores comes before type, so the Android updateScore method receives them in that position
	/// order.
	/// </summary>
	public void UpdateScores(int scores, int type){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "updateScore", scores, type);
	}

	public void StartGame(){
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "startGame");
	}

    /// <summary>
    /// Gift, Repost, SendWeibo and Invite each pass their data string on unchanged. It is not
    /// parsed or checked on this side.
    /// </summary>
    public void Gift(string data)
    {
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "gift", data);
    }

    public void Repost(string data)
    {
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "repost", data);
    }

    public void SendWeibo(string data)
    {
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "sendWeibo", data);
    }

    public void Invite(string data)
    {
        NUtils.CallAndroidInstanceFunc("com.cymevel.norbelio.NSinaSocial", "invite", data);
    }
}
