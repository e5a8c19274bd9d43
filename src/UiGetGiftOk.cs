/*
 * Shows a claimed sign-in reward. From the checkList view data it picks the first entry not yet
 * registered and displays its accessory, plus a tip with the award type name and count. For animal
 * stone awards, the count is also added to the user's AnimalStone locally.
 */
using System;  
using com.norbelio.ilovemt.proto.client;

public class UiGetGiftOk : NViewBase 
{
	public NAccessory accessorys;
	public UILabel labelTips;

	public override void OpenPanel ()
	{
		base.OpenPanel ();
		init ();
	}
	void init()
	{
		System.Collections.Generic.List<RegisterAward> list=NViewContainerBase.Instance.CurrentViewData("checkList") as System.Collections.Generic.List<RegisterAward>;
		// Both stay -1 until an unclaimed day is found; firstUnclaimed keeps only the first
		// one.
		int lastUnclaimed=-1,firstUnclaimed=-1;
		if(list.Count != 0)
		{
			for(int i=0;i<list.Count;i++)
			{
				// For IsRegister values true, false, false, the loop ends with firstUnclaimed 1
				// and lastUnclaimed 2.
				if(!list[i].IsRegister)
				{
					lastUnclaimed=i;
				}
				if((lastUnclaimed == i) && (firstUnclaimed == -1))
				{
					firstUnclaimed = lastUnclaimed;
				}
			}
		}
		
		
		MtRegisterAwardAccessory accessory = list[firstUnclaimed].AwardAccessory;
		accessorys.SetAccessory(accessory.Type, 0, accessory.Card, accessory.Propid, accessory.IsMaterial);

		// Text 413 is formatted with the award name and the count.
		labelTips.text = NLanguageManager.TextByKeyAndValue(
			413,AwardTypeName(accessory.Type), accessory.Count);

		// 友情赠送宝石
		if (accessory.Type == (int)AccessoryType.AT_ANIMALSTONE)
		{
			NManagerRole.ModifyUserInfo(
				userInfo =>
				{
					userInfo.AnimalStone += accessory.Count;
				},false);
		}
		
	}
	//显示正在领取奖励的文本
	string AwardTypeName(int awardType)
	{
		string AwardName=string.Empty;
		// Types without a case here give an empty name.
		switch ((AccessoryType)awardType) {
			case AccessoryType.AT_DIAMOND:
				AwardName=NLanguageManager.TextByKeyAndValue(414);
				break;
			case AccessoryType.AT_GLOD:
				AwardName=NLanguageManager.TextByKeyAndValue(415);
				break;
			case AccessoryType.AT_FRIENDPOINT:
				AwardName=NLanguageManager.TextByKeyAndValue(416);
				break;
			case AccessoryType.AT_STRENGTH:
				AwardName=NLanguageManager.TextByKeyAndValue(417);
				break;
			case AccessoryType.AT_CARD:
				AwardName=NLanguageManager.TextByKeyAndValue(418);
				break;
			case AccessoryType.AT_PROP:
				AwardName=NLanguageManager.TextByKeyAndValue(419);
				break;
			case AccessoryType.AT_ANIMALSTONE:
				AwardName=NLanguageManager.TextByKeyAndValue(422);
				break;
		}
		
		return AwardName;
	}
	void BtnCloseGetGiftOK()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back,"UIGetGiftOK");
	}
}
