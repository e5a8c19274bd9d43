/*
 * Keeps the lobby's gold and Rmb labels current and sends each button to its destination. The
 * shop, bag, mail, friend, rewards and invite-record buttons go through NRequest calls. The heart
 * button opens the heart shop through NContainerLobby. The remaining buttons lay their lobby view
 * straight over this one, with no request first.
 */
using UnityEngine;

/// <summary>
/// The lobby's player bar, over the level map: gold and diamonds, the heart shop and the ways into the
/// other lobby views.
/// </summary>
public class UIPlayerInfo : NViewBase
{
	public UILabel goldLabel;
	public UILabel rmbLabel;
	// Played when gold has been bought.
	public ParticleSystem payParticle;

	void Update()
	{
		// These are read again every frame, so the labels follow any change to UserInfo without a
		// refresh call.
		goldLabel.text = NManagerRole.Instance.UserInfo.Gold.ToString();
		rmbLabel.text = NManagerRole.Instance.UserInfo.Rmb.ToString();
	}

	void ButtonHeart()
	{
		NContainerLobby.Instance.ShowHeartShop();
	}

	void ButtonGold()
	{
		NRequest.NetGoldShop();
	}

	void ButtonDiamond()
	{
		NRequest.NetDiamondShop();
	}

	void ButtonBag()
	{
		NRequest.NetPlayerPackage();
	}

	void ButtonMail()
	{
		NRequest.ShowMailRequest();
	}

	void ButtonFriend()
	{
		NRequest.ShowFriendManageRequest();
	}

	void ButtonRewards()
	{
		NRequest.ShowRewardsManageRequest();
	}

	void ButtonInvite()
	{
		NRequest.RequestInviteRecord();
	}

	void ButtonEvolution()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorEvolution");
	}

	void ButtonRanking()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIRanking");
	}

	void ButtonLanguage()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UILanguage");
	}

	void ButtonItems()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShopItem");
	}

	void ButtonCode()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIChangeCode");
	}

	void ButtonMonsters()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorList");
	}

	void ButtonSkills()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UISkillDescribe");
	}

	void ButtonFirstReward()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIFirstReward");
	}
}
