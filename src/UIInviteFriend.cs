using UnityEngine;

/// <summary>
/// The invite record (view data "InviteRecordData") and the gifts for inviting friends: a gift's
/// button claims it (NRequest.RequestInviteGetGift), and its mark shows once it is taken.
/// </summary>
public class UIInviteFriend : NViewBase
{
	public GameObject[] giftButtons;
	public GameObject[] giftGot;

	// Gifts are numbered from 1 in their order.
	void ButtonGetGift(GameObject button)
	{
		int index = System.Array.IndexOf(giftButtons, button);
		if (index >= 0)
		{
			NRequest.RequestInviteGetGift(index + 1, giftGot[index]);
		}
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIInviteFriend", null);
	}
}
