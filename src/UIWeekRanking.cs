/*
 * Weekly ranking view. On open it builds a row from item under root for each MtWeekRankingsDetail
 * in the weekRankList view data, then lets the UIGrid reposition them. Closing goes back and
 * clears the role manager's WeekRankList.
 */
using System;
using com.norbelio.ilovemt.proto.client;
using System.Collections.Generic;
using Google.ProtocolBuffers;

public class UIWeekRanking:NViewBase
{
    public override void OpenPanel()
    {
        base.OpenPanel();
        init();
    }

    public UnityEngine.GameObject item;
    public UnityEngine.GameObject root;

    void init()
    {
        List<MtWeekRankingsDetail> list = NViewContainerBase.Instance.CurrentViewData("weekRankList") as List<MtWeekRankingsDetail>;
        if (list.Count != 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                UnityEngine.GameObject row = UnityEngine.Object.Instantiate(item) as UnityEngine.GameObject;
                row.transform.parent = root.transform;

                NWeekRankingItem weekItem = row.GetComponent<NWeekRankingItem>();
                // The rank is the list position plus one, so the list order is taken as the
                // ranking order.
                weekItem.SetRank(i + 1);

                weekItem.SetPlayerName(list[i].NickName);
                weekItem.SetPlayerHero(list[i].BestAnimal);
                weekItem.SetFacebookID(list[i].SocialId);
                weekItem.SetPlayerScore(list[i].Score);

                row.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                UnityEngine.Vector3 trans_pos = row.transform.localPosition;
                // Only z is reset here; the grid's Reposition places x and y after all rows are
                // added.
                trans_pos.z=0;
                row.transform.localPosition = trans_pos;
            }
            root.GetComponent<UIGrid>().Reposition();
            
        }
    }

    void ButtonClosePanel()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIWeekRanking");
        NManagerRole.Instance.WeekRankList.Clear();
    }
}
