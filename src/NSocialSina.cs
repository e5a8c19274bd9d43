/*
 * Front for Sina social calls. Every method delegates to an NSocialSinaBase implementation that is
 * created on first use, and that implementation is always NAndroidSocialSina.
 */
using UnityEngine;

public class NSocialSina : NSocial
{

	NSocialSinaBase _sinaImpl = null;
	private NSocialSina(){

	}

	/// <summary>
	/// The implementation is created and initialised on first access. As a result, Init on it runs
	/// once per NSocialSina object.
	/// </summary>
	NSocialSinaBase SinaImpl{
		get {
			if(_sinaImpl == null){
				_sinaImpl = new NAndroidSocialSina();
				_sinaImpl.Init();
			}
			return _sinaImpl;
		}
	}

	/// <summary>
	/// Each read builds a new NSocialSina, so repeated reads do not share one object or its
	/// implementation.
	/// </summary>
	public static NSocialSina InstanceSocialSina{
		get{
			NSocialSina instance = new NSocialSina();
			instance.Init();
			return instance;
		}
	}

	void Init(){

	}

	public void Login(){
		SinaImpl.Login();
	}

	public bool IsLogined(){
		return SinaImpl.IsLogined();
	}

	public void Logout(){
		SinaImpl.Logout();
	}

	public string SocialId(){
		return SinaImpl.SocialId();
	}
	
	public void SocialUserData(){
		SinaImpl.SocialUserData();
	}

	public void SocialIcon(){
		SinaImpl.SocialIcon();
	}

	public void CreateFriend(string sinaId){
		SinaImpl.CreateFriend(sinaId);
	}
	
	public void FriendRank(){
		SinaImpl.FriendRank();
	}

	public void GetFriend(){
		SinaImpl.GetFriend();
	}

	public void UpdateScores(int scores, int type){
		SinaImpl.UpdateScores(scores, type);
	}

	public void StartGame(){
		SinaImpl.StartGame();
	}

    public void Gift(string data)
    {
        SinaImpl.Gift(data);
    }

    public void Repost(string data)
    {
        SinaImpl.Repost(data);
    }

    public void SendWeibo(string data)
    {
        SinaImpl.SendWeibo(data);
    }

    public void Invite(string data)
    {
        SinaImpl.Invite(data);
    }
}
