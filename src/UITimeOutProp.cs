/*
 * Offers an item when time runs out, using ShopItem2 from the scene's "StartGameResponse" data.
 * init fills the price and description and stores itemID and pay. Buying checks pay against Rmb,
 * shows the wait view and sends the request. The reply logs the purchase, applies the buff to the
 * running level, sets Rmb and goes back. Closing without buying goes back and moves the level to
 * GST_BONUSSTATE.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;

public class UITimeOutProp : NViewBase
{
    public GameObject price_label;
    public GameObject jewel_description;

    public GameObject sale;

    private MtGameReadyResponse response;
    private MtBuyIngameItemResponse _response;

    private UILabel price;
    private UILabel description;

    private int itemID;
    private int pay = 0;

    private static InfoDelegate hs;

    /// Called when view is first created.
    public override void OpenPanel()
    {
        base.OpenPanel();

        init();
    }

    private void init()
    {
        int key = 1100000;
        price = price_label.GetComponent<UILabel>();
        description = jewel_description.GetComponent<UILabel>();

        Dictionary<string, object> dict = NManagerScene.Instance.CurrentSceneData();
        response = dict["StartGameResponse"] as MtGameReadyResponse;
        // IsSale 0 uses PayNum, and IsSale 1 uses ActivityPrice and shows the sale badge. Any
        // other value leaves pay and the price label unchanged.
        if (response.ShopItem2.IsSale == 0)
        {
            price.text = response.ShopItem2.PayNum.ToString();
            pay = response.ShopItem2.PayNum;
        }
        else if (response.ShopItem2.IsSale == 1)
        {
            price.text = response.ShopItem2.ActivityPrice.ToString();
            pay = response.ShopItem2.ActivityPrice;
            sale.SetActive(true);
        }
        // Uses the same key scheme as the push offer: 1100000 plus the item id.
        description.text = NLanguageManager.Instance.TextByKeyAndValue((key + response.ShopItem2.Id).ToString());

        itemID = response.ShopItem2.Id;
    }

    private void ButtonBuyJewel()
    {
        NManagerRole.ModifyUserInfo((MtPlayerInfo.Builder builder) =>
        {
            if (pay <= builder.Rmb)
            {
                MtBuyIngameItemRequest.Builder sendbuilder = MtBuyIngameItemRequest.CreateBuilder();
                sendbuilder.ItemId = itemID;
                // The wait view is shown before sending, and it is closed first thing in
                // NetIngameBuyItem.
                NViewContainerBase.Instance.RunViewWait();
                NManagerNet.Instance.SendMessage("MtBuyIngameItem", new NetCallbackMessage(NetIngameBuyItem), sendbuilder.Build());
            }
            else
            {
                UIInfo.CreateInfo(NLanguageManager.TextByKeyAndValue(7), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, () => { NRequest.NetDiamondShop(); });
            }
        });
    }

    private void NetIngameBuyItem(NRpcParams results)
    {
        NViewContainerBase.Instance.CloseViewWait();

        _response = MtBuyIngameItemResponse.ParseFrom(results[0]);
        if (_response.LogRmb > 0)
        {
            string purchaseName = string.Format("{0}_{1}", "BuyItem", _response.LogItemId);
            NTalkingData.OnPurchase(purchaseName, 1, _response.LogRmb);
        }

        // The buff is applied directly to the running level rather than written back into the
        // scene data.
        NLevel.Instance.SwitchBuffType(_response.BuffItem);

        NManagerRole.SetRmb(_response.Rmb);

        NContainerGame.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
    }

    /// <summary>
    /// Goes back first and then changes the level state to the bonus phase.
    /// </summary>
    private void ButtonClosePanel()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UITimeOutProp", null);
        NLevel.Instance.ChangeState(GameState.GST_BONUSSTATE);
    }
}
