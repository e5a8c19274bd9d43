using System.Collections.Generic;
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

	// Last week's ranking, when the rankings brought one, shows once over the first view; closing it
	// clears the list. The daily check-in, when offered, shows over that.
	void Start()
	{
		base.Start();
		if (NManagerRole.Instance.WeekRankList.Count != 0)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("weekRankList", NManagerRole.Instance.WeekRankList);
			RunView(EViewRunMode.EPRM_OverLayer, "UIWeekRanking", data);
		}
		if (NManagerRole.Instance.IsCheckGift)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("checkList", NManagerRole.Instance.CheckList);
			RunView(EViewRunMode.EPRM_OverLayer, "UICheckGift", data);
		}
	}

	public static NContainerLobby Instance
	{
		get { return _instance as NContainerLobby; }
	}

	/// <summary>
	/// Too few hearts to play: the diamond shop, the one shop the game has for buying.
	/// </summary>
	public void ShowHeartShop()
	{
		NRequest.NetDiamondShop();
	}

	/// <summary>
	/// Switches to the language of that row and shows every keyed text again in it.
	/// </summary>
	public void ReLoadingLanguageByIndex(int index)
	{
		NLanguageManager.Instance.SwitchLanguage(NLanguageManager.LanguageByIndex(index));
		foreach (UILabel label in GetComponentsInChildren<UILabel>(true))
		{
			if (!string.IsNullOrEmpty(label.textKey))
			{
				label.text = NLanguageManager.Instance.TextByKeyAndValue(label.textKey);
			}
		}
	}
}
