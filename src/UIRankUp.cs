/*
 * Drives the rank-up panel. RankPlayerInfo holds one row's name, social id, score and rank, and
 * PlayerItemInfo groups the scene objects that show a row. On opening, UIRankUp matches the
 * surpassed user ids from view data against the cached ranking list, builds the surpassed rows and
 * the player's own row, and reports the rank-up. Update then counts down a timer, refreshing both
 * rows, and on expiry steps to the next surpassed player and plays the swap animations. Close
 * returns to the lobby; show-off posts a share and sends the show-off request once the info popup
 * closes.
 */
using UnityEngine;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

public class RankPlayerInfo
{
	public string name = null;
	public string facebookId = null;
	public int score = 0;
	public int rank = 0;

	public RankPlayerInfo (string _name, string _facebookId, int _score, int _rank = 0)
	{
		name = _name;
		facebookId = _facebookId;
		score = _score;
		rank = _rank;
	}
}

[System.Serializable]
public class PlayerItemInfo
{
	public GameObject name;
	public GameObject icon;
	public GameObject rank;
	public GameObject score;

	
	public SinaVip sinaVip;
}

public class UIRankUp :NViewBase 
{
	public GameObject showoff_btn;
	public GameObject pushItem;
	public PlayerItemInfo selfInfo;
	public PlayerItemInfo otherInfo;
	public GameObject selfObj;
	public GameObject otherObj;
	private RankPlayerInfo selfPlayerInfo = null;
	private List<MtRankingsDetail> rankList = new List<MtRankingsDetail> ();
	private List<long> surpassList = new List<long>(); 
	private List<RankPlayerInfo> rankPlayerList = new List<RankPlayerInfo> ();
	private float animationTime = 4f;
	/// <summary>
	/// Position in rankPlayerList of the row shown in the other slot; it counts down toward 0.
	/// </summary>
	private int index;
	/// <summary>
	/// Number of surpassed players found in rankList; it is sent with the show-off request.
	/// </summary>
	private int rankUpNum;
	private int aniPlayNum;//动画条数
	private bool is_start;
	private string socialNickName = string.Empty;

	#region 生命周期函数
	
	public override void OpenPanel()
	{
		base.OpenPanel();
		init ();
	}

	#endregion
	
	#region 数据初始化

	void init ()
	{
		rankList = NManagerRole.Instance.RankList;
		// At least one id is required, since surpassList[0] is read below.
		surpassList = NViewContainerBase.Instance.CurrentViewData ("RankUpList") as List<long>;
		for (int i = 0; i < surpassList.Count; i++) {
			for (int j = 0; j < rankList.Count; j++) {
				if(rankList [j].PkUserId == surpassList [i])
				{
					// Rows are added in surpassList order with rank set to list position plus 2,
					// e.g. an entry at rankList index 3 shows rank 5.
					RankPlayerInfo info = new RankPlayerInfo (rankList [j].NickName, rankList [j].SocialId, rankList [j].WeekScore, j + 2);
					rankPlayerList.Add (info);
				}
			}
		}

		for (int i = 0; i < rankList.Count; i++) {
			if(rankList[i].PkUserId == NManagerRole.Instance.UserInfo.PkUserId)
			{
				// Own rank is the raw list position and the score comes from the user info; Update
				// needs the player to be in rankList, since selfPlayerInfo is otherwise null.
				selfPlayerInfo = new RankPlayerInfo (rankList[i].NickName, rankList[i].SocialId, NManagerRole.Instance.UserInfo.WeekScore, i);
			}
		}

		// Starts at the last surpassed row so the passes walk backward to the first.
		index = rankPlayerList.Count - 1;
		// The first surpassed id's social name is later filled into the share text.
		socialNickName = NManagerRole.Instance.SocialNameByUserId(surpassList[0]);
		rankUpNum = rankPlayerList.Count;
		aniPlayNum = rankPlayerList.Count;
		NRequest.RankUp (surpassList);
	}

	#endregion

	/// <summary>
	/// While the 4-second timer runs, both rows are refreshed every frame. When it expires, one
	/// pass is played. With N surpassed players found in rankList only N-1 passes play, e.g. 3
	/// players show index 2, then 1, then 0. After the last pass the timer stays at or below zero
	/// and the labels stop refreshing.
	/// </summary>
	void Update ()
	{
		if (surpassList.Count > 0) {
			animationTime -= Time.deltaTime;
			if (animationTime<=0) {

				if (aniPlayNum > 1) {
					// Each pass drops one surpassed id, raises the player's shown rank by one and
					// moves the other slot to the previous surpassed row.
					surpassList.RemoveAt (index);
					selfPlayerInfo.rank--;
					index--;
					animationTime = 4f;
					is_start = true;
					PlayAnimation ();
					aniPlayNum--;
				}
			} else {
				selfInfo.name.GetComponent<UILabel> ().text = selfPlayerInfo.name;
				if (selfPlayerInfo.facebookId != string.Empty) {
					selfInfo.icon.GetComponent<NAutoGetPlayerIcon> ().SetIconByID (selfPlayerInfo.facebookId);
					
					selfInfo.sinaVip.SetShowSinaVip(selfPlayerInfo.facebookId);
				}
				selfInfo.rank.GetComponent<UILabel> ().text = selfPlayerInfo.rank.ToString ();
				selfInfo.score.GetComponent<UILabel> ().text = selfPlayerInfo.score.ToString ();
				
				// index is -1 when none of the surpassed players is in rankList: no other row.
				if (index >= 0) {
					otherInfo.name.GetComponent<UILabel> ().text = rankPlayerList [index].name;
					if (rankPlayerList [index].facebookId != string.Empty) {
						otherInfo.icon.GetComponent<NAutoGetPlayerIcon> ().SetIconByID (rankPlayerList [index].facebookId);
						
						otherInfo.sinaVip.SetShowSinaVip(rankPlayerList[index].facebookId);
					}
					otherInfo.rank.GetComponent<UILabel> ().text = rankPlayerList [index].rank.ToString ();
					otherInfo.score.GetComponent<UILabel> ().text = rankPlayerList [index].score.ToString ();
				}
			}
		}
	}

	void PlayAnimation ()
	{
		// Update sets is_start just before each call, so each call plays the pair of clips once.
		if (is_start) {
			selfObj.animation.Play("RankUp_01");
			otherObj.animation.Play("RankUp_02");
			is_start = false;
		}
	}

	void ButtonClose()
	{
		NManagerScene.RunLobbyScene();
	}

	void ButtonShowOff()
	{
		NTalkingData.OnEventShare("Rankup", "ShareStart");
		NSocialManager.Instance.SocialFunction(delegate() {
			NTalkingData.OnEventShare("Rankup", "ShareRequest");
			// The button and push item are hidden only once SocialFunction runs the delegate.
			showoff_btn.GetComponent<UIImageButton>().Enable = false;
			pushItem.SetActive (false);
			
			// The show-off request carries rankUpNum and is sent from the popup's close callback,
			// not when sharing starts.
			UIInfo.CreateShareInfo(true, delegate()
                                   {   
                                       // 弹框消失后请求后端炫耀接口
									   NRequest.ShareRankUp (rankUpNum, delegate() {});
			});

            NSocialManager.Instance.SendWeibo(
                delegate(Dictionary<string, object> ans)
                {
                    // 分享结束回调
                    if (ans != null)
                    {

                        // A non-null answer counts as success and null as failure.
                        NTalkingData.OnEventShare("Rankup", "ShareResultSuccess");
                    }
                    else
                    {

                        NTalkingData.OnEventShare("Rankup", "ShareResultFailed");
                    }
                }

                , 
                NManagerResource.Instance.SocialShareText(PConfig.EShareMessageType.ESMT_Rankup, socialNickName),
                NManagerResource.Instance.SocialShareLinkUrl(PConfig.EShareMessageType.ESMT_Rankup)
            );
		});
	}
}
