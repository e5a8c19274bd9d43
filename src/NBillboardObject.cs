/*
 * Renders one row of the ranking list from a MtRankingsDetail and handles the row's two actions:
 * editing your own signature and sending a heart to another player. Refresh sets isSelf first, and
 * its setter switches between the own-row and other-row widgets. Refresh then fills the labels,
 * chooses between week score, high score or the no-score marker, and picks a sprite or a number
 * for the rank. Signature submits and heart sends go to the server through NRequest. Their
 * callbacks rebuild the row message and write it to both rank_item and its slot in
 * NManagerRole.Instance.RankList. The static UIRanking.isOnSubmit flag is raised while a signature
 * request is pending and blocks opening the profile view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NBillboardObject : NListTreeItemBase {

    #region define

    public UISprite bgSelect;
    public NUIActorSprite playerHero; 	// 玩家头像
    public UISprite playerRanking; 		// 排名
    public UILabel playerRankingLabel;  // 第3名后的排名
    public UISprite transEffect;  //排名特效
    public UILabel playerName; 		// 玩家名称
    public UILabel playerLv; 			// 玩家等级
    public UILabel playerScore; 		// 玩家周分数
	public GameObject noScore;          //没有周分数
    public UILabel lastScore; 			// 玩家最高分数
	public GameObject label_lastScore ; //最高分：
    public UIInput playerSignature;   // 玩家签名
    public UIImageButton signatureButton; // 签名按钮

    public UIImageButton strengthButton; // 体力按钮
    public UIImageButton strengShowTime; // 体力显示按钮
    public GameObject playerSignatureBg; // 玩家签名BG
    public BoxCollider inputBox;         // input 盒
    public NAutoGetPlayerIcon playerIconTexture;

    public SinaVip sinaVip;
    public NTimePiece timePiece;

    #endregion

    #region property
    /// <summary>
    /// Current row data; server callbacks replace it with a rebuilt message instead of changing it
    /// in place, and store the same instance back into RankList.
    /// </summary>
    com.norbelio.ilovemt.proto.client.MtRankingsDetail rank_item;
    private bool isself;
    /// <summary>
    /// Setting this shows one of two disjoint widget sets: the own row gets the highlight,
    /// signature background and edit button; other rows get the heart button, its time display and
    /// the countdown, which SetSendStrength then narrows.
    /// </summary>
    public bool isSelf
    {
        set
        {
            isself = value;
            if (isself)
            {
                bgSelect.gameObject.SetActive(true);
                playerSignatureBg.gameObject.SetActive(true);
                signatureButton.gameObject.SetActive(true);
                strengthButton.gameObject.SetActive(false);
                strengShowTime.gameObject.SetActive(false);
                timePiece.gameObject.SetActive(false);
            }
            else
            {
                bgSelect.gameObject.SetActive(false);
                playerSignatureBg.gameObject.SetActive(false);
                signatureButton.gameObject.SetActive(false);
                strengthButton.gameObject.SetActive(true);
                strengShowTime.gameObject.SetActive(true);
                timePiece.gameObject.SetActive(true);
            }  
        }
        get
        {
            return isself;
        }
    }
    #endregion

    #region Override
    /// <summary>
    /// 刷新排行榜数据
    /// </summary>
    /// <param name="param">排名数据</param>
    /// <param name="index">index</param>
    /// <param name="del">刷新回调</param>
    /// <param name="agrs">自定义参数</param>
    public override void Refresh(object param, int index, ListTreeItemDelegate del, params object[] agrs)
    {
        rank_item = param as com.norbelio.ilovemt.proto.client.MtRankingsDetail;
        // The caller must pass the rank as a boxed int in the first extra argument; it is cast
        // directly, so a missing or non-int value throws.
        int rankIndex = (int)agrs[0];
        // Must run before anything else here reads isSelf, because assigning it is what toggles
        // the own-row widgets.
        isSelf = rank_item.PkUserId == NManagerRole.Instance.UserInfo.PkUserId;
		
		sinaVip.SetShowSinaVip(rank_item.SocialId);

        playerSignature.defaultText = "...";
        playerSignature.text = rank_item.Signature;
        
        // Only your own row's signature field accepts clicks.
        inputBox.enabled = isSelf;

        if (isSelf)
        {
            // The level is shown only on your own row; other rows get an empty label.
            playerLv.text = "LV:" + rank_item.PlayerLevel.ToString();
        }
        else
        {
            playerLv.text = string.Empty;
        }

        playerName.text = rank_item.NickName;
        // There are three cases: a nonzero week score is shown alone; otherwise a nonzero high
        // score is shown with its caption; otherwise the no-score marker. For example, WeekScore 0
        // and HighScore 1200 shows "1200" under the high-score caption.
        if (rank_item.WeekScore != 0)
        {
            playerScore.gameObject.SetActive(true);
            playerScore.text = rank_item.WeekScore.ToString();
			noScore.SetActive(false);
			lastScore.gameObject.SetActive(false);
			label_lastScore.SetActive(false);
        }
        else if (rank_item.HighScore != 0)
        {
            lastScore.gameObject.SetActive(true);
			label_lastScore.SetActive(true);
            playerScore.gameObject.SetActive(false);
            playerScore.text = string.Empty;
            noScore.SetActive(false);
            lastScore.text = rank_item.HighScore.ToString();
        }
        else
        {
            noScore.SetActive(true);
            playerScore.gameObject.SetActive(false);
            lastScore.gameObject.SetActive(false);
			label_lastScore.SetActive(false);
        }

        // An empty BestAnimal leaves the head sprite as it was before this refresh.
        if (rank_item.BestAnimal != string.Empty)
        {
            playerHero.SetActorHeadByName(rank_item.BestAnimal);
        }

        playerIconTexture.SetIconByID(rank_item.SocialId);
        // Depends on isSelf having been set above; on your own row the call changes nothing.
        SetSendStrength(rank_item.NextSendHeartTime);

        // Rank badges appear only with a week score. Ranks up to 3 use sprite rank_noN plus the
        // effect, and higher ranks show a plain number: rankIndex 2 gives sprite rank_no2, while 7
        // gives the label "7".
        if (rank_item.WeekScore != 0)
        {
            if (rankIndex <= 3)
            {
                playerRankingLabel.gameObject.SetActive(false);
				playerRanking.gameObject.SetActive(true);
                transEffect.gameObject.SetActive(true);
                playerRanking.spriteName = "rank_no" + rankIndex;
            }
            else
            {
                playerRankingLabel.gameObject.SetActive(true);
                playerRanking.gameObject.SetActive(false);
                transEffect.gameObject.SetActive(false);
                
                playerRankingLabel.text = rankIndex.ToString();

            }
        }
        else
        {
            playerRankingLabel.gameObject.SetActive(false);
            playerRanking.gameObject.SetActive(false);
            transEffect.gameObject.SetActive(false);
        }
    }

    #endregion

    #region method

    /// <summary>
    /// Puts focus on the signature input so the player can type.
    /// </summary>
    private void ButtonActiveInput()
    {
        playerSignature.selected=true;
    }

    // update to server
    void OnSubmit(string content)
    {
        // The flag stays raised until the server callback clears it, and ButtonClickEvent opens no
        // profile in the meantime.
        UIRanking.isOnSubmit = true;

        // A wait indicator covers the view until the callback closes it.
        NViewContainerBase.Instance.RunViewWait();
        // 签名不显示为空
        if (content != string.Empty)
        {
            playerSignature.text = content;
        }
        else
        {
            // An empty submission is shown and sent as "...", the same text as the field's
            // default, so the stored signature is never empty.
            content = "...";
            playerSignature.text = content;
        }

        // 签名修改为 name
        NRequest.NetUpdateSignature(content, () =>
            {
                NViewContainerBase.Instance.CloseViewWait();
                //记录数据
                NManagerRole.ModifyUserInfo(builder => builder.Signature = content);
                // The reopened ranking draws the own row from the cached rank list.
                int at = NManagerRole.Instance.RankList.IndexOf(rank_item);
                // IndexOf runs before the replacement, while rank_item still refers to the stored
                // entry; the rebuilt message then goes into that same slot and into the field.
                NManagerRole.Instance.RankList[at] = rank_item = rank_item.ToBuilder().SetSignature(content).Build();

                UIRanking.isOnSubmit = false;
            });
    }

    /// <summary>
    /// nexttime is the wait in seconds before another heart may be sent, and 0 means sending is
    /// open now; on your own row nothing changes.
    /// </summary>
    void SetSendStrength(int nexttime)
    {
        if (!isSelf)
        {
            if (nexttime != 0)
            {
                strengthButton.gameObject.SetActive(false);
                strengShowTime.gameObject.SetActive(true);
                timePiece.gameObject.SetActive(true);

                // The clock counts seconds from 1 January of year 1, as NTimePiece does, so it runs
                // on across the end of a month; nextTime adds the wait to that.
                TimeSpan span = new TimeSpan(System.DateTime.Now.Ticks);                
                // For example, a wait of 3600 sets the deadline one hour past the current value of
                // that clock.
                timePiece.nextTime = span.TotalSeconds + nexttime;
                // When the countdown ends, StrengthTimeup calls back here with 0, which brings the
                // send button back.
                timePiece.TimeupCallBack(StrengthTimeup);
            }
            else
            {
                strengthButton.gameObject.SetActive(true);
                strengShowTime.gameObject.SetActive(false);
                timePiece.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Logs a share-start event, then sends at once when NManagerGame.IsSinaPlatform() is true;
    /// otherwise the player must first confirm in a yes/no dialog.
    /// </summary>
    void SendStrength()
    {
		NTalkingData.OnEventShare("Power","ShareStart");

        if (NManagerGame.IsSinaPlatform())
        {
            _SendHeart();
        }
        else
        {
            UIYesOrNo.CreateInfo(ENoticeInfo.ENI_SendFriendHeart, () =>
                {
                    _SendHeart();
                });
        }
    }

    void _SendHeart()
    {
        NViewContainerBase.Instance.RunViewWait();
        // The callback receives the next allowed send time and a friend-point value. It restarts
        // this row's countdown, rebuilds the cached row and stores FriendPoint in the user info.
        NRequest.NetSendHeart(rank_item.PkUserId, (friendId, nextsendtime, friendpoint) =>
            {
                NViewContainerBase.Instance.CloseViewWait();
                Log.Info("SendHeart Next : {0}", nextsendtime);
                SetSendStrength(nextsendtime);
                // The reopened ranking draws the row from the cached rank list.
                int at = NManagerRole.Instance.RankList.IndexOf(rank_item);
                NManagerRole.Instance.RankList[at] = rank_item = rank_item.ToBuilder().SetNextSendHeartTime(nextsendtime).Build();

                NManagerRole.ModifyUserInfo(builder => builder.FriendPoint = friendpoint);

                // On that platform a second dialog offers to also send a social gift to the
                // friend's SocialId, logging request, success or failure events; a null response
                // counts as failure.
                if (NManagerGame.IsSinaPlatform())
                {
                    UIYesOrNo.CreateInfo(ENoticeInfo.ENI_FriendIconChangeHead, () =>
                        {
							NTalkingData.OnEventShare("Power","ShareRequest");

                            NSocialManager.Instance.Gift(response =>
                                {
                                    if (response != null)
                                    {
										NTalkingData.OnEventShare("Power","ShareResultSuccess");

                                        Log.Info("send gift success!");
                                    }
                                    else
                                    {
										NTalkingData.OnEventShare("Power","ShareResultFailed");

                                        Log.Info("send gift failed!");
                                    }
                                }, 
                                rank_item.SocialId, 
                                NManagerGame.Instance.ClientConfig.GiftKey,
                                NLanguageManager.TextByKeyAndValue(140),
                                1, 
                                NLanguageManager.TextByKeyAndValue(141),
                                NLanguageManager.TextByKeyAndValue(142));
                        });
                }
            });
    }

    void StrengthTimeup(object sender, EventArgs e)
    {
        SetSendStrength(0);
    }

    void ButtonClickEvent()
    {
        UIRanking ui_rank = NContainerLobby.Instance.ViewByName("UIRanking") as UIRanking;
        
        // Opens the profile overlay with this row's data and whether it is your own row, but only
        // when no signature submit is pending.
        if (UIRanking.isOnSubmit == false)
        {
            Dictionary<string, object> viewData = new Dictionary<string, object>();
            viewData.Add("UIProfile", rank_item);
            viewData.Add("UIProfileSelf", isSelf);
            NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIProfile", viewData);
        }   
    }      

    #endregion
}
