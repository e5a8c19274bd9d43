using UnityEngine;

/// <summary>
/// Container of the lobby scene.
/// </summary>
public class NContainerLobby : NViewContainerBase
{
	// Views run while the lobby is up; each prefab's last path part is the view's name.
	private static string[] _viewNames =
	{
		"UIWait", "UIInfo", "UIYesOrNo", "UIIntroduce",
		"UIPlayerInfo", "UIRushLevel", "UILevelInfo", "UIShopItem", "UIMaterialInfo", "UIHeroInfo",
		"UIActorBag", "UIActorEquip", "UIActorList", "UIActorInfo", "UISkillDescribe", "UIActorLevelUp",
		"UIActorEvolution", "UIActorEvolutionAdd", "UIActorEvolutionSelect",
		"UIShopGold", "UIShopDiamond", "UIFirstReward", "UICheckGift", "UIGetGiftOK", "UIChangeCode",
		"UIMail", "UIRewardsManage", "UIFriendManage", "UIInviteFriend", "UIGetAnimailInfo", "UIShowFriend",
		"UIRanking", "UIWeekRanking", "UIProfile", "UILanguage", "UISinaAuthorization",
	};

	void Awake()
	{
		base.Awake();
		foreach (var viewName in _viewNames)
		{
			RegisterViewBaseByPerfabPath(viewName, "Prefabs/UI/Lobby/" + viewName, Vector3.zero);
		}
	}

	public static NContainerLobby Instance
	{
		get { return _instance as NContainerLobby; }
	}
}
