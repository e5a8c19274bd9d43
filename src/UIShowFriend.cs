/*
 * Shows friends for a PVE level in a fixed set of drop slots, taking the NPveFriendData list from
 * the lobby view data. Slots past the end of the list are hidden.
 */
using System;  

public class UIShowFriend : NViewBase 
{
    public NDropObject[] dropObjects;
	
    public override void OpenPanel()
    {
		System.Collections.Generic.List<NPveFriendData> datas = NContainerLobby.Instance.CurrentViewData("PveLevelFriend") as System.Collections.Generic.List<NPveFriendData>;
        for (int i=0; i<dropObjects.Length; i++)
        {
            if (i < datas.Count)
            {
				dropObjects[i].name.text = datas[i].name;
                
				// A friend with a social id shows their avatar and the default icon. One without a
				// social id shows their player card sprite, a class head sprite and a boss attack
				// icon instead.
				if (datas[i].socialId != string.Empty)
				{
					dropObjects[i].icon.SetIconByID(datas[i].socialId);
					dropObjects[i].icon.gameObject.SetActive(true);
					dropObjects[i].card.gameObject.SetActive(false);
					dropObjects[i].jingying.gameObject.SetActive(false);
					dropObjects[i].attackicon.gameObject.SetActive(false);
					dropObjects[i].defaulticon.gameObject.SetActive(true);
				}
				else
				{
					dropObjects[i].icon.gameObject.SetActive(false);
					dropObjects[i].card.gameObject.SetActive(true);
					dropObjects[i].jingying.gameObject.SetActive(true);
					dropObjects[i].attackicon.gameObject.SetActive(true);
					dropObjects[i].defaulticon.gameObject.SetActive(false);
                    
					dropObjects[i].card.GetComponent<UISprite>().spriteName = datas[i].playerCard.ResouceName;
					dropObjects[i].jingying.spriteName = "jingyinghead_" + datas[i].playerCard.ClassCard.ToString();
					// Sprite names are built from values; for example, a BossEffect that casts to
					// 2 gives sprite attack2.
					int attackType = (int)datas[i].playerCard.BossEffect;
					dropObjects[i].attackicon.spriteName= "attack" + attackType.ToString();


				}
                
                dropObjects[i].gameObject.SetActive(true);
            }
            else
            {
                dropObjects[i].gameObject.SetActive(false);
            }
        }
        
    }

}
