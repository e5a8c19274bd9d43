/// <summary>
/// The questions UIYesOrNo asks by name; each value is the key of its text.
/// </summary>
public enum ENoticeInfo
{
	ENI_SendFriendHeart = 1150,
	ENI_FriendIconChangeHead = 1151,
}
