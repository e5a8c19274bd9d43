/// <summary>
/// What the client keeps on the device between runs (NManagerGame.WriteClientConfig).
/// </summary>
public class NGameConfig
{
	public string GuestToken = string.Empty;
	public string PlatformId = string.Empty;
	public string SocialId = string.Empty;
}
