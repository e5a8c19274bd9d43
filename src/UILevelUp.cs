/*
 * Runs the level-up panel: on opening it reads gold, level, heart and RMB amounts from the current
 * view data, fills the labels, schedules gold and ring particle bursts after inspector delays and
 * sets spin speeds on six star animations. The OK button goes back to the previous view when a
 * next-panel key exists, otherwise it loads the lobby. The share button runs a social post and
 * logs each stage to analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelUp : NViewBase 
{
	public GameObject _numberLevel;
	public GameObject _numberGold;
	public GameObject _numberHeart;
    public GameObject _numberRMB;
    public UIImageButton _buttonOK;
	public UIImageButton _buttonShow;
	public ParticleSystem _particleRing;
	public ParticleSystem _particleGold;
	public float _delyLiHuaTime;
	public float _delyRingTime;
	public float _delyGoldtime;
	public UISprite levelup;
	public Animation[] animationStar;
	#region 生命周期函数
	
	public override void OpenPanel()
	{
		base.OpenPanel();
		InitData();
	}
	
	#endregion
	
	#region 数据初始化
	
	void InitData()
	{
		NManagerAudio.EasyPlay("lb_v");
		
		// These casts assume each of the four keys holds an integer value.
		int gold = (int)NViewContainerBase.Instance.CurrentViewData("LevelUpGold");
		int level = (int)NViewContainerBase.Instance.CurrentViewData("LevelUpLevel");
        int heart = (int)NViewContainerBase.Instance.CurrentViewData("LevelUpHeart");
        int RMB   = (int)NViewContainerBase.Instance.CurrentViewData("LevelUpRMB");
		
		// The RMB reward is reported to analytics only when positive, though its label below is
		// filled even for zero.
		if (RMB > 0)
		{
			NTalkingData.OnReward(RMB, "LevelUp");
		}
		
		
		
		_numberLevel.GetComponent<UILabel>().text = level.ToString();
		_numberGold.GetComponent<UILabel>().text = "+" + gold.ToString();
        _numberHeart.GetComponent<UILabel>().text = "+" + heart.ToString();
        _numberRMB.GetComponent<UILabel>().text = "+" + RMB.ToString();
		
		// With zero gold the label is hidden and the gold burst is never scheduled; the ring burst
		// is scheduled either way.
		if(gold == 0)
		{
			_numberGold.SetActive(false);
		}
		else
		{
			_numberGold.SetActive(true);
			Invoke("GoldParticle", _delyGoldtime);
		}
		
		Invoke("RingParticle", _delyRingTime);
		// animationStar needs at least six entries, each with a uiCircle clip, for these speed
		// settings to apply.
		animationStar[0]["uiCircle"].speed = 10f;
		animationStar[1]["uiCircle"].speed = 1.5f;
		animationStar[2]["uiCircle"].speed = 1f;
		animationStar[3]["uiCircle"].speed = 10.5f;
		animationStar[4]["uiCircle"].speed = 0.6f ;
		animationStar[5]["uiCircle"].speed = 10.6f;
		
		// Resizes the level-up sprite to its pixel size and flags it for redraw.
		levelup.MakePixelPerfect();
		levelup.MarkAsChanged();
	}
	
	void GoldParticle()
	{
		_particleGold.Play();
	}
	
	void RingParticle()
	{
		_particleRing.Play();
	}
	
	#endregion
	
	void ButtonOk()
	{
        if (NViewContainerBase.Instance.TryCurrentViewDataKey("nextPanelData"))
        {
            NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
        }
        else
        {
            NManagerScene.RunLobbyScene();
        }
		
	}
	
	void ButtonShow()
	{
		NTalkingData.OnEventShare("Levelup", "ShareStart");
		NSocialManager.Instance.SocialFunction(delegate()
		{
			NTalkingData.OnEventShare("Levelup", "ShareRequest");
			UIInfo.CreateShareInfo(true, null);
			NRequest.ShareLevelUp();
			
			// The button is disabled inside the callback, so it only turns off once SocialFunction
			// runs the delegate.
			_buttonShow.Enable = false;
			
			NSocialManager.Instance.SendWeibo( 
					(Dictionary<string, object> response) =>
					{
						// A null response counts as a failed share.
						if (response != null)
						{
							NTalkingData.OnEventShare("Levelup", "ShareResultSuccess");
						}
						else
						{
							NTalkingData.OnEventShare("Levelup", "ShareResultFailed");
						}
					}
					,
					NManagerResource.Instance.SocialShareText(PConfig.EShareMessageType.ESMT_LevelUp),
					NManagerResource.Instance.SocialShareLinkUrl(PConfig.EShareMessageType.ESMT_LevelUp)
			);
		});
	}
}
