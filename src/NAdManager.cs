/// <summary>
/// The ad banner: the device shows it once the server's config asks for it.
/// </summary>
public static class NAdManager
{
	private static bool _isShown;

	public static void ADInstance()
	{
		if (_isShown)
		{
			return;
		}
		NUtils.CallAndroidActivityFunc("ShowAdBanner");
		_isShown = true;
	}
}
