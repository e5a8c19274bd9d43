/// <summary>
/// A social network account as NSocialManager uses it; results come back through NSocialManagerHelper.
/// </summary>
public interface NSocial
{
	void Login();
	bool IsLogined();
	void Logout();
	string SocialId();
	void SocialUserData();
	void SocialIcon();
	void CreateFriend(string id);
	void GetFriend();
	void FriendRank();
	void UpdateScores(int scores, int type);
	void StartGame();
	void Gift(string data);
	void Repost(string data);
	void SendWeibo(string data);
	void Invite(string data);
}
