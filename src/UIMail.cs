using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The mail box, from "MailData": one NMailItem row per mail. A row's tap accepts that mail, the
/// accept-all button every one (NRequest.AcceptMailRequest); accepted mails leave the list.
/// </summary>
public class UIMail : NViewBase
{
	public NListTreeView mailList;

	public MtShowMailResponse showmail { get; set; }
	// Set when showmail changed: the list is shown again.
	public bool isrefresh;

	public override void OpenPanel()
	{
		base.OpenPanel();
		showmail = NContainerLobby.Instance.CurrentViewData("MailData") as MtShowMailResponse;
		ShowMails();
	}

	void Update()
	{
		if (isrefresh)
		{
			isrefresh = false;
			ShowMails();
		}
	}

	private void ShowMails()
	{
		for (int i = 0; i < showmail.MailListCount; i++)
		{
			mailList.AddItem(showmail.GetMailList(i), i, ButtonMail);
		}
		mailList.SetActiveAllItemByStart(showmail.MailListCount);
	}

	private void ButtonMail(int index)
	{
		NRequest.AcceptMailRequest(new List<int> { showmail.GetMailList(index).MailId });
	}

	void ButtonAcceptAll()
	{
		List<int> mailIds = new List<int>();
		foreach (MtMailItem mail in showmail.MailListList)
		{
			mailIds.Add(mail.MailId);
		}
		if (mailIds.Count > 0)
		{
			NRequest.AcceptMailRequest(mailIds);
		}
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIMail", null);
	}
}
