using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The rewards waiting to be claimed, from "RewardsItem" (view "UIRewardsManage"): their number,
/// and a button that claims the first (NRequest.GetRewardsRequest).
/// </summary>
public class UIRewards : NViewBase
{
	public UILabel rewardNumLabel;
	public GameObject getButton;

	public MtShowRewardsResponse showRewards { get; set; }
	// Set when showRewards changed: it is shown again.
	public bool isrefresh;

	public override void OpenPanel()
	{
		base.OpenPanel();
		showRewards = NContainerLobby.Instance.CurrentViewData("RewardsItem") as MtShowRewardsResponse;
		ShowRewards();
	}

	void Update()
	{
		if (isrefresh)
		{
			isrefresh = false;
			ShowRewards();
		}
	}

	private void ShowRewards()
	{
		rewardNumLabel.text = showRewards.RewardListCount.ToString();
		getButton.SetActive(showRewards.RewardListCount > 0);
	}

	void ButtonGetReward()
	{
		if (showRewards.RewardListCount > 0)
		{
			NRequest.GetRewardsRequest(showRewards.GetRewardList(0).PlayerActivyId);
		}
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIRewardsManage", null);
	}
}
