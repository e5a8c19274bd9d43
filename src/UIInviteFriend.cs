using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The invite record (view data "InviteRecordData"), the invitation of friends, and the gifts for
/// inviting them: a gift's button claims it (NRequest.RequestInviteGetGift), and its mark shows once
/// it is taken.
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

	// Friends are invited on Weibo; the ids the invitation went to are then sent to the server.
	void ButtonInvite()
	{
		NSocialManager.Instance.SocialFunction(delegate()
		{
			NSocialManager.Instance.Invite(delegate(Dictionary<string, object> response)
			{
				if (response == null)
				{
					return;
				}
				List<string> ids = new List<string>();
				foreach (object id in (List<object>)response["uids"])
				{
					ids.Add(id.ToString());
				}
				NRequest.RequestInviteList(ids, delegate()
				{
					UIInfo.CreateInfo(NLanguageManager.TextByKeyAndValue(1154), UIInfo.ESpriteMode.ESM_Ok, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
				});
			}, NLanguageManager.TextByKeyAndValue(142));
		});
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIInviteFriend", null);
	}
}
