/*
 * Fills one mail row from an MtMailItem: the sender text, the new marker, the expiry countdown,
 * the sender picture or animal head, and the attachment marker.
 */
using UnityEngine;

public class NMailItem : NListTreeItemBase{

	public NAutoGetPlayerIcon playerIconTexture;
	public NUIActorSprite animal;

	public GameObject playerIconBg;
	public GameObject newIcon;
	public GameObject accessoryIcon;

	public UILabel title;
	public NTimePiece timePiece;

    public override void Refresh(object param, int index, ListTreeItemDelegate del, params object[] agrs)
    {
        base.Refresh(param, index, del, agrs);
        com.norbelio.ilovemt.proto.client.MtMailItem mtmailitem = param as com.norbelio.ilovemt.proto.client.MtMailItem;
        // System mail shows its Title and turns the icon background on. Any other mail type shows
        // the friend's nickname and hides the background.
        if (mtmailitem.MailType == com.norbelio.ilovemt.proto.client.MtEnum .MT_MAIL_TYPE .MT_MAIL_TYPE_SYSTEM)
        {
            title.text = mtmailitem.Title;
            playerIconBg.SetActive(true);
        }
        else
        {
            title.text = mtmailitem.LjFriendNickName;
            playerIconBg.SetActive(false);
        }

        newIcon.SetActive(mtmailitem.IsNew);
        // The clock counts seconds from 1 January of year 1, as NTimePiece does, so nextTime
        // is the time now plus ExpireTime.
        System.TimeSpan dt = new System.TimeSpan(System.DateTime.Now.Ticks);
        timePiece.nextTime = dt.TotalSeconds + mtmailitem.ExpireTime;

        // The picture and the animal head are chosen separately. Each shows only when its own
        // field is non-empty, so both, one or neither may appear.
        if (mtmailitem.SinaId != string.Empty)
        {
            playerIconTexture.gameObject.SetActive(true);
            playerIconTexture.SetIconByID(mtmailitem.SinaId);
        }
        else
        {
            playerIconTexture.gameObject.SetActive(false);
        }

        if (mtmailitem.AnimalResourceName != string.Empty)
        {
            animal.gameObject.SetActive(true);
            animal.SetActorHeadByName(mtmailitem.AnimalResourceName);
        }
        else
        {
            animal.gameObject.SetActive(false);
        }

        // The attachment marker shows when the mail carries at least one accessory.
        accessoryIcon.SetActive(mtmailitem.AccessoryListCount > 0);

    }

}
