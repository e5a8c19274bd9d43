using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Friends and recommended players, from "FriendItem" (view "UIFriendManage"): the friend count,
/// the friend and the recommended player in front, and the friend RPCs on them (NRequest).
/// </summary>
public class NFriendManage : NViewBase
{
	public UILabel friendNumLabel;
	public UILabel friendName;
	public UILabel recommendName;
	public UIInput searchInput;

	public FriendRecommendResponse showFriendlist { get; set; }
	public int currentFriendNum;
	// Set when showFriendlist changed: it is shown again.
	public bool isrefresh;
	// -1: no search result shown; 0: one was put in front; 1: the front one is a search result.
	public int isHaveSearchItem = -1;

	public override void OpenPanel()
	{
		base.OpenPanel();
		showFriendlist = NContainerLobby.Instance.CurrentViewData("FriendItem") as FriendRecommendResponse;
		currentFriendNum = showFriendlist.FriendsCount;
		isHaveSearchItem = -1;
		ShowFriends();
	}

	void Update()
	{
		if (isrefresh)
		{
			isrefresh = false;
			ShowFriends();
		}
	}

	private void ShowFriends()
	{
		friendNumLabel.text = currentFriendNum.ToString();
		friendName.text = showFriendlist.FriendsCount > 0 ? showFriendlist.GetFriends(0).PlayerName : string.Empty;
		recommendName.text = showFriendlist.RecommendBoysCount > 0 ? showFriendlist.GetRecommendBoys(0).PlayerName : string.Empty;
	}

	void ButtonSearch()
	{
		long id;
		if (long.TryParse(searchInput.text, out id))
		{
			NRequest.SearchFrientRequest(id);
		}
	}

	void ButtonInvite()
	{
		if (showFriendlist.RecommendBoysCount > 0)
		{
			NRequest.InvtieFrientRequest(showFriendlist.GetRecommendBoys(0).PkPlayerId);
		}
	}

	void ButtonAgree()
	{
		Answer(true);
	}

	void ButtonRefuse()
	{
		Answer(false);
	}

	private void Answer(bool isAgree)
	{
		if (showFriendlist.RecommendBoysCount > 0)
		{
			NRequest.IsArgreeFrientRequest((int)showFriendlist.GetRecommendBoys(0).PkPlayerId, isAgree);
		}
	}

	void ButtonDelete()
	{
		if (showFriendlist.FriendsCount > 0)
		{
			NRequest.OperationFrientRequest(showFriendlist.GetFriends(0).PkPlayerId, FriendOperation.DELETE_FRIEND);
		}
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIFriendManage", null);
	}
}
