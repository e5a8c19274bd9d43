using System;  
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Sign-in gift screen: shows the first day not yet claimed.
/// </summary>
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
		// Both stay -1 until an unclaimed day is found; startRegisterFlag keeps only the first
		// one.
		int noRegisterFlag=-1,startRegisterFlag=-1;
		if(list.Count != 0)
		{
			for(int i=0;i<list.Count;i++)
			{
				if(!list[i].IsRegister)
				{
					noRegisterFlag=i;
				}
				if((noRegisterFlag == i) && (startRegisterFlag == -1))
				{
					startRegisterFlag = noRegisterFlag;
				}
			}
		}
		
		
		// Throws if the list is empty or every day is already claimed, since the index stays -1.
		MtRegisterAwardAccessory accessory = list[startRegisterFlag].AwardAccessory;
		accessorys.SetAccessory(accessory.Type, 0, accessory.Card, accessory.Propid, accessory.IsMaterial);

		labelTips.text = NLanguageManager.TextByKeyAndValue(
			413,labelType((int)accessory.Type), accessory.Count);

		// 友情赠送宝石
		if (accessory.Type.Equals(7))
		{
			NManagerRole.ModifyUserInfo(
				userInfo =>
				{
					userInfo.AnimalStone += accessory.Count;
				},false);
		}
		
	}
	//显示正在领取奖励的文本
	string labelType(int lt)
	{
		string AwardName=string.Empty;
		switch (lt) {
			case 1:
				AwardName=NLanguageManager.TextByKeyAndValue(414);
				break;
			case 2:
				AwardName=NLanguageManager.TextByKeyAndValue(415);
				break;
			case 3:
				AwardName=NLanguageManager.TextByKeyAndValue(416);
				break;
			case 4:
				AwardName=NLanguageManager.TextByKeyAndValue(417);
				break;
			case 5:
				AwardName=NLanguageManager.TextByKeyAndValue(418);
				break;
			case 6:
				AwardName=NLanguageManager.TextByKeyAndValue(419);
				break;
			case 7:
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
