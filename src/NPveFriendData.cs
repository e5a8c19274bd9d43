using com.norbelio.ilovemt.proto.client;

/// <summary>
/// A ranked player who has reached a PVE level: who it is and the card shown for it.
/// </summary>
public class NPveFriendData
{
	public long pkUserId;
	public string socialId = string.Empty;
	public string name = string.Empty;
	public Card playerCard;
}
