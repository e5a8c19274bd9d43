/*
 * Gold shop view. On open it reads the MtDisplayGoldShop response stored as view data, writes each
 * item's count and price into the matching assembly labels, and broadcasts EventItemGold. A buy
 * button is mapped to an item by its position in itemObjList. If the user's Rmb covers the price,
 * an MtBuyGold request is sent and the price and index are kept in static fields for the purchase
 * log; otherwise a prompt offers the diamond shop. A successful reply updates diamonds and gold
 * and plays the pay particle.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using System;  
using Google.ProtocolBuffers;
using com.norbelio.ilovemt.proto.client;
using System.Collections.Generic;

public class UIShopGold : NViewBase
{
    /// <summary>
    /// Set in OpenPanel; ButtonPayGoldShop reads prices from it, so the panel must be opened before
    /// a buy button is used.
    /// </summary>
    private MtDisplayGoldShopResponse response;
    private static int LogType=0;
    private static int LogRmb=0;
	public List<GoldShopItemAssembly> goldShopItemAssemblyList = new List<GoldShopItemAssembly>();
	public List<UnityEngine.GameObject> itemObjList = new List<UnityEngine.GameObject>();

    public override void OpenPanel()
    {
		NTalkingData.OnEventOpenPanel("Gold");
		base.OpenPanel ();
        response = NViewContainerBase.Instance.CurrentViewData("MtDisplayGoldShop") as MtDisplayGoldShopResponse;
       
        if (response.ShopItemCount != 0)
        {
            for (int i=0;i<response.ShopItemCount;i++)
            {
                if (response.GetShopItem(i) != null)
                {
                    // goldShopItemAssemblyList is indexed by the same i, so it needs at least
                    // ShopItemCount entries.
                    goldShopItemAssemblyList[i].count.GetComponent<UILabel>().text = response.GetShopItem(i).Count.ToString();// 数量
                    goldShopItemAssemblyList[i].Price.GetComponent<UILabel>().text = response.GetShopItem(i).Price.ToString(); // 价格
                }
            }
        }
        try
        {
            Messenger.Broadcast("EventItemGold");         
        }
        catch(Exception ex)
        {
            Log.Warning("Broadcase Error ...{0}", ex);
        }
    }

    public void ButtonPayGoldShop(UnityEngine.GameObject obj) 
	{
        
        // IndexOf gives -1 for an object not in itemObjList; no loop pass then matches and nothing
        // is sent.
        int itemID= itemObjList.IndexOf(obj);

		for (int i=0; i<response.ShopItemCount; i++)
		{
            if (itemID==i)
            {
                // 充值钻石
                NManagerRole.ModifyUserInfo(
                    userInfo =>
                    {
                        if (userInfo.Rmb >= response.GetShopItem(i).Price)
                        {                           
                            MtBuyGoldRequest.Builder builder = MtBuyGoldRequest.CreateBuilder();
                            // The server item id is one-based: the third button, index 2, sends
                            // ItemId 3.
                            builder.ItemId = itemID + 1;
                            NManagerNet.Instance.SendMessage("MtBuyGold", new NetCallbackMessage(NetPayGoldShopResponse), builder.Build());
                            LogRmb= (int)response.GetShopItem(i).Price;
                            LogType=itemID;
                        }
                        else
                        {
                            UIInfo.CreateInfo(NLanguageManager.TextByKeyAndValue(7), UIInfo.ESpriteMode.ESM_Diamond, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, () => { NRequest.NetDiamondShop(); },null);
                        }
                     },
                    false);
            }
		}
    }

    public void NetPayGoldShopResponse(NRpcParams results)
    {
        MtBuyGoldResponse response = MtBuyGoldResponse.ParseFrom(results[0]);
		// Statue 0 and 1 are only logged, and any value other than 0, 1 or 2 is ignored.
		if (response.Statue == 0 || response.Statue == 1)
		{
            //错误
            Log.Error("buy rmb error!!!!!!!!");
        }
		else if (response.Statue == 2) 
		{
			//成功
			string str = string.Format("{0}_{1}","BuyGold",LogType);
			NTalkingData.OnPurchase(str,1,LogRmb);

            NManagerRole.SetRmb(response.Diamond);
            NManagerRole.SetGold(response.Gold);
            UIPlayerInfo ui = NViewContainerBase.Instance.ViewByName("UIPlayerInfo") as UIPlayerInfo;
            ui.payParticle.Play();
			UIInfo.CreateInfo(NLanguageManager.TextByKeyAndValue(9),UIInfo.ESpriteMode.ESM_Gold
			    ,UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, 
			    ()=>{NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back);});
        }
    }

    public void ButtonClosePanelGoldShop()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back,"UIShopGold");
    }
}
