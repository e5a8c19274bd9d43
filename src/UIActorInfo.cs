/*
 * Shows details of one monster, chosen by the position stored in the view data under
 * "MonsterInfoMonsterPosition". The layout depends on the "IsLobby" flag. Outside the lobby the
 * panel plays a sound and shows the reward amount, the in-game sprite, and the close and share
 * buttons. In the lobby it shows a card and the middle close button instead. ButtonClose grants
 * RmbReward, and ButtonShare sends a share request and a social post through NSocialManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIActorInfo : NViewBase
{
	public UILabel _numberDiamond;
	public UILabel _labelSkill;
	public UILabel _labelName;
	public NUIActorSprite _actorSprite;
	public UISprite _lvSprite;
	public UISprite attackIcon;
	public NActorStarList starlist;
	
	public UIImageButton _buttonclose;
	public UIImageButton _buttonmiddleclose;
	public UIImageButton _buttonShare;
	
	public GameObject _icon;
	public GameObject _reword;
	public GameObject showIngame;
	public GameObject showLobby;
	public NActorCard card;
	
	
	private int _monsterPosition;
	[NonSerialized]
	public bool isLobby = false;
	
	private static int RmbReward = 5;
	
	public override void OpenPanel ()
	{
		base.OpenPanel ();
		// The unboxing cast throws if the view data under "IsLobby" is null or is not a bool.
		isLobby = (bool)NViewContainerBase.Instance.CurrentViewData("IsLobby");
		
		_buttonShare.Enable = true;
		
		if (!isLobby){
			NManagerAudio.EasyPlay("lb_t");
		}
		
		_numberDiamond.gameObject.SetActive(!isLobby);
		_buttonclose.gameObject.SetActive(!isLobby);
		_buttonShare.gameObject.SetActive(!isLobby);
		_buttonmiddleclose.gameObject.SetActive(isLobby);
		_icon.gameObject.SetActive(false);
		_reword.SetActive(!isLobby);
		
		// The position must be read before InitMonster, because InitMonster looks up the monster
		// data by it.
		_monsterPosition = MonsterPosition();
		InitReward ();
		InitMonster (isLobby);
	}
	
	private int MonsterPosition ()
	{
		object obj = NViewContainerBase.Instance.CurrentViewData ("MonsterInfoMonsterPosition");
		// Convert.ToInt32 returns 0 for null, so missing view data selects position 0.
		return Convert.ToInt32 (obj);
	}
	
	private void InitReward ()
	{
		if (isLobby) {
			return;
		}
		
		// Shows a text such as "+5".
		_numberDiamond.text = string.Format ("+{0}", RmbReward);
		_numberDiamond.gameObject.SetActive (true);
	}
	
	private void InitMonster (bool isLobby)
	{
		NMonsterdata monsterdata = NManagerResource.Instance.MonsterDataByPlace (_monsterPosition);
		
		_labelSkill.text = NManagerGame.MonsterSkillDescrition (monsterdata.mostermaininfo);
		_labelName.text = NManagerGame.PlayerAnimalName(monsterdata.mostermaininfo.AnimalId.ToString());
		starlist.starnum = monsterdata.mostermaininfo.Quality;
		
		if (isLobby) {
			showIngame.SetActive(false);
			showLobby.SetActive(true);
			card.SetMosterCard(monsterdata.mostermaininfo.Quality, monsterdata.mostermaininfo.ResourceName, (int)monsterdata.mostermaininfo.EffectType,monsterdata.mostermaininfo.MonsterLevel);
			
		} else {
			showIngame.SetActive(true);
			showLobby.SetActive(false);
			_actorSprite.SetActorByName (monsterdata.mostermaininfo.ResourceName);
			_lvSprite.spriteName = NManagerGame.LvBgByInt (monsterdata.mostermaininfo.Quality);
			int type = (int)monsterdata.mostermaininfo.EffectType;
			// The sprite name is built from the effect type number; for example, type 1 gives
			// "attack1".
			attackIcon.spriteName = "attack" + type.ToString();
		}
	}
	
	/// <summary>
	/// Buttons the close.
	/// </summary>
	private void ButtonClose ()
	{
		// Records and adds the reward each time this runs; the button it belongs to is shown only
		// outside the lobby.
		NTalkingData.OnReward(RmbReward, "BeatNewBoss");
		NManagerRole.AddRmb(RmbReward);
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
	}
	
	private void MiddleButtonClose ()
	{
		NViewContainerBase.Instance.RunView (EViewRunMode.EPRM_Back, string.Empty);
	}
	
	private void ButtonShare ()
	{
		NTalkingData.OnEventShare ("Monster", "ShareStart");
		NMonsterdata monsterData = NManagerResource.Instance.MonsterDataByPlace(_monsterPosition);
		// Everything in this callback runs only when SocialFunction invokes it. A non-null
		// SendWeibo response is logged as a success and a null response as a failure.
		NSocialManager.Instance.SocialFunction (() => {
			NTalkingData.OnEventShare ("Monster", "ShareRequest");
			_buttonShare.Enable = false;
			UIInfo.CreateShareInfo ();
			_icon.SetActive (false);
			// The result passed to the NetShareBoss callback is ignored.
			NRequest.NetShareBoss (_monsterPosition, (bool ans) => { });
			NSocialManager.Instance.SendWeibo((Dictionary<string, object> response) => {
				if (response != null) {
					NTalkingData.OnEventShare ("Monster", "ShareResultSuccess");
				} else {
					NTalkingData.OnEventShare ("Monster", "ShareResultFailed");
				}
			}, 
			NManagerResource.Instance.SocialShareText(PConfig.EShareMessageType.ESMT_HitNewMonster), 
			NManagerResource.Instance.SocialShareLinkUrl(PConfig.EShareMessageType.ESMT_HitNewMonster, monsterData.mostermaininfo.AnimalId));
		});
	}
}
