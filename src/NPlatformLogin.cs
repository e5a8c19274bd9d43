/// <summary>
/// The platform account: the result of Login comes back through NManagerPlatformHelper.LoginResult.
/// </summary>
public interface NPlatformLogin
{
	void Login();
	bool IsLogin();
	void Logout();
}
