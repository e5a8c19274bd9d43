/*
 * Fills the daily check-in gift panel and claims the gift. On open, init reads the award list from
 * the current view data. It fills one ItemDay slot per entry with that day's accessory and claimed
 * state, then highlights the first unclaimed day. The get-gift button closes the panel and sends
 * an MtRegister request behind a wait view. The reply updates the player's rmb and gold, clears
 * the check-gift flag and opens UIGetGiftOK as an overlay with the role's check list.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using Google.ProtocolBuffers;
using UnityEngine;
using System;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Scene objects for one day slot of the check-in panel; ListDayInfo holds one per day.
/// </summary>
[Serializable]
public class ItemDay
{
    public GameObject bg;
    public GameObject bg_check;
    public GameObject check_sprite;
    public NAccessory accessorys;
    public GameObject label_checked;
}

public class UICheckGift : NViewBase
{
    public ItemDay[] ListDayInfo;

    public override void OpenPanel()
    {
        base.OpenPanel();
        init();
    }

    private void init()
    {
        // Expects a list under "checkList" in the current view data, and ListDayInfo must have at
        // least as many slots as the list has entries, because index i is used directly on both.
        List<RegisterAward> checkList = NViewContainerBase.Instance.CurrentViewData("checkList") as List<RegisterAward>;
        int lastUnclaimed = -1;
        int firstUnclaimed = -1;
        if (checkList.Count != 0)
        {
            for (int i = 0; i < checkList.Count; i++)
            {
                MtRegisterAwardAccessory accessory = checkList[i].AwardAccessory;
                // Claimed days show the checked label and pass a count of 0 to SetAccessory;
                // unclaimed days pass the award's real count.
                if (checkList[i].IsRegister)
                {
                    ListDayInfo[i].label_checked.gameObject.SetActive(true);
                    ListDayInfo[i].accessorys.SetAccessory(accessory.Type, 0, accessory.Card, accessory.Propid, accessory.IsMaterial);
                }
                else
                {
                    ListDayInfo[i].label_checked.gameObject.SetActive(false);
                    ListDayInfo[i].accessorys.SetAccessory(accessory.Type, accessory.Count, accessory.Card, accessory.Propid, accessory.IsMaterial);
                    // lastUnclaimed tracks the latest unclaimed day, but firstUnclaimed keeps only the first
                    // one seen, e.g. days 0 and 1 claimed and 2 and 3 open gives 2.
                    lastUnclaimed = i;
                }
                if (lastUnclaimed == i && firstUnclaimed == -1)
                {
                    firstUnclaimed = lastUnclaimed;
                }
                // Every slot's highlight is cleared inside the loop, so after the loop only the
                // slot chosen below is highlighted.
                ListDayInfo[i].check_sprite.SetActive(false);
                ListDayInfo[i].bg_check.gameObject.SetActive(false);
            }
            // The first unclaimed day gets the highlight; firstUnclaimed stays -1, and nothing is
            // highlighted, when every day is claimed.
            if (firstUnclaimed != -1)
            {
                ListDayInfo[firstUnclaimed].bg.gameObject.SetActive(false);
                ListDayInfo[firstUnclaimed].bg_check.gameObject.SetActive(true);
                ListDayInfo[firstUnclaimed].check_sprite.SetActive(true);
            }
        }
    }

    void BtnGetGift()
    {
        // The panel is closed before the request goes out; the result is shown in a new overlay,
        // not here.
        NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UICheckGift");
        EnterGetGift();
    }

    void EnterGetGift()
    {
        MtRegisterRequest.Builder request = MtRegisterRequest.CreateBuilder();
        NManagerNet.Instance.SendMessage("MtRegister", new NetCallbackMessage(NetGetGift),
                           request.Build());
        // CloseViewWait in NetGetGift takes this wait view down.
        NContainerLobby.Instance.RunViewWait();
    }

    void NetGetGift(NRpcParams results)
    {
        NContainerLobby.Instance.CloseViewWait();
        Dictionary<string, object> viewdata = new Dictionary<string, object>();
        MtRegisterResponse response = MtRegisterResponse.ParseFrom(results[0]);
        NManagerRole.SetRmb(response.Rmb);
        NManagerRole.SetGold(response.Gold);
        // Claimed: not offered again until a rankings reply says so.
        NManagerRole.Instance.IsCheckGift = false;
        Dictionary<string, object> nextdata = new Dictionary<string, object>();
        nextdata.Add("checkList", NManagerRole.Instance.CheckList);
        nextdata.Add("panelMode", EViewRunMode.EPRM_OverLayer);
        nextdata.Add("panelName", "UIGetGiftOK");
        // viewdata starts empty, and the next panel runs only when the result of AddNextViewData
        // contains a "nextPanelData" entry.
        viewdata = NViewContainerBase.AddNextViewData(viewdata, nextdata);
        if (viewdata.ContainsKey("nextPanelData"))
        {
            NViewContainerBase.Instance.RunView(viewdata["nextPanelData"] as Dictionary<string, object>);
        }
    }
}
