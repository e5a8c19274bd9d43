/// <summary>
/// Android login, login check and logout, each forwarded by name through
/// NUtils.CallAndroidActivityFunc.
/// </summary>
public class NAndroidPlatformLogin : NPlatformLogin
{
	public void Login()
	{
		NUtils.CallAndroidActivityFunc("Login");
	}

	public bool IsLogin()
	{
		return NUtils.CallAndroidActivityFunc<bool>("IsLogin");
	}

	public void Logout()
	{
		NUtils.CallAndroidActivityFunc("Logout");
	}
}
