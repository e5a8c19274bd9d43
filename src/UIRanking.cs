using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The friends' ranking (NManagerRole.RankList), one NBillboardObject row each with its rank.
/// </summary>
public class UIRanking : NViewBase
{
	public NListTreeView rankList;

	// Set while the player's own signature is being sent, so a row tap opens no profile.
	public static bool isOnSubmit { get; set; }

	public override void OpenPanel()
	{
		base.OpenPanel();
		List<MtRankingsDetail> ranks = NManagerRole.Instance.RankList;
		for (int i = 0; i < ranks.Count; i++)
		{
			rankList.AddItem(ranks[i], i, null, i + 1);
		}
		rankList.SetActiveAllItemByStart(ranks.Count);
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIRanking", null);
	}
}
