/*
 * Offers a pre-game item purchase described by ShopItem in the scene's "StartGameResponse" data.
 * OpenPanel lays out the buttons according to whether the item has a price, and init fills the
 * icon, price and description and stores itemID and pay. ButtonBuyJewel compares pay with the
 * player's Rmb, then either sends a purchase request or shows a failure dialog that leads to the
 * diamond shop. NetIngameBuyItem handles the reply: it logs the purchase, appends the bought buff
 * to the stored scene response, updates Rmb, and ends prop use on the game container.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;

public class UIPushProp : NViewBase
{
    public GameObject actor_icon;
    public GameObject price_label;
    public GameObject jewel_description;

    public GameObject close_btn;
    public GameObject buy_btn;
    public GameObject buy_background;
    public GameObject buy_label;

    public GameObject sale;

    private MtGameReadyResponse response;
    private MtBuyIngameItemResponse _response;

    private UISprite icon;
    private UILabel price;
    private UILabel description;

    private int itemID;
    private int pay = 0;

    private static InfoDelegate ho;

    /// Called when view is first created.
    public override void OpenPanel()
    {
        base.OpenPanel();

        Dictionary<string, object> dict = NManagerScene.Instance.CurrentSceneData();
        response = dict["StartGameResponse"] as MtGameReadyResponse;

        // PayNum 0 moves the buy button to x -110, hides the price and the close button, and shows
        // buy_label instead.
        if (response.ShopItem.PayNum == 0)
        {
            buy_btn.transform.localPosition = new Vector3(-110, buy_btn.transform.localPosition.y, buy_btn.transform.localPosition.z);
            buy_background.SetActive(false);
            price_label.SetActive(false);
            buy_label.SetActive(true);
            close_btn.SetActive(false);
        }
        else if (response.ShopItem.PayNum != 0 || response.ShopItem.ActivityPrice != 0)
        {
            buy_btn.transform.localPosition = new Vector3(0, buy_btn.transform.localPosition.y, buy_btn.transform.localPosition.z);
            buy_background.SetActive(true);
            price_label.SetActive(true);
            buy_label.SetActive(false);
            close_btn.SetActive(true);
        }

        init();
    }

    private void init()
    {
        // The description's language key is this base plus the item id: for example, id 25 gives
        // "1100025".
        int key = 1100000;
        icon = actor_icon.GetComponent<UISprite>();
        price = price_label.GetComponent<UILabel>();
        description = jewel_description.GetComponent<UILabel>();

        // An empty resource name keeps whatever sprite the prefab already has.
        if (response.ShopItem.ResourceName != string.Empty)
        {
            icon.spriteName = response.ShopItem.ResourceName;
            icon.MakePixelPerfect();
        }
        
        // IsSale 0 uses PayNum only if it is nonzero. IsSale 1 with a nonzero ActivityPrice uses
        // that price and shows the sale badge. In any other case, pay keeps its earlier value (0
        // on a fresh instance) and the price label is left unchanged.
        if (response.ShopItem.IsSale == 0)
        {
            if (response.ShopItem.PayNum != 0)
            {
                price.text = response.ShopItem.PayNum.ToString();
                pay = response.ShopItem.PayNum;
            }
        }
        else if (response.ShopItem.IsSale == 1 && response.ShopItem.ActivityPrice != 0)
        {
            price.text = response.ShopItem.ActivityPrice.ToString();
            pay = response.ShopItem.ActivityPrice;
            sale.SetActive(true);
        }
        description.text = NLanguageManager.Instance.TextByKeyAndValue((key + response.ShopItem.Id).ToString());

        itemID = response.ShopItem.Id;
    }

    private void ButtonBuyJewel()
    {
        // The check runs inside ModifyUserInfo's callback against builder.Rmb. Because it uses <=,
        // a pay of 0 passes whenever Rmb is at least 0.
        NManagerRole.ModifyUserInfo((MtPlayerInfo.Builder builder) =>
        {
            if (pay <= builder.Rmb)
            {
                MtBuyIngameItemRequest.Builder sendbuilder = MtBuyIngameItemRequest.CreateBuilder();
                sendbuilder.ItemId = itemID;
                NManagerNet.Instance.SendMessage("MtBuyIngameItem", new NetCallbackMessage(NetIngameBuyItem), sendbuilder.Build());
                NViewContainerBase.Instance.RunViewWait();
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

        // The first byte array in the results holds the serialized reply.
        _response = MtBuyIngameItemResponse.ParseFrom(results[0]);
        // Only a positive LogRmb is reported, under a name such as "BuyItem_12" for LogItemId 12.
        if (_response.LogRmb > 0)
        {
            string purchaseName = string.Format("{0}_{1}", "BuyItem", _response.LogItemId);
            NTalkingData.OnPurchase(purchaseName, 1, _response.LogRmb);
        }

        // The stored response is replaced with a rebuilt copy that includes the new buff, so later
        // readers of the scene data see it.
        Dictionary<string, object> dict = NManagerScene.Instance.CurrentSceneData();
        MtGameReadyResponse data = dict["StartGameResponse"] as MtGameReadyResponse;
        if (data != null)
        {
            MtGameReadyResponse.Builder builder = data.ToBuilder();
            builder.AddBuffItem(_response.BuffItem);
            dict["StartGameResponse"] = builder.Build();
        }

        // Rmb is set to the value in the reply, not reduced locally by pay.
        NManagerRole.SetRmb(_response.Rmb);

        NContainerGame.Instance.ButtonCancelUseProp();
    }
}
