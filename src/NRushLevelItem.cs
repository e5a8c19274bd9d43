/*
 * Lays out one map section: a background texture plus one card for each level id in the section's
 * map data. Cards are pooled in listcardItems. Each later call reuses cards by position, creates
 * more as needed and hides any left over.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;
using ilovemt.Utility;
using System.Collections.Generic;

public class NRushLevelItem : MonoBehaviour {

	public UITexture bgtexture;
	public GameObject cardItem;

	protected List<NRushLevelCardItem> listcardItems = new List<NRushLevelCardItem>();

	protected List<GameObject> cards = new List<GameObject>();

	/// <summary>
	/// itemIDList, itemPosList and itemTypeList are read at the same index, so the position and
	/// type lists must be at least as long as the id list.
	/// </summary>
	public void SetItemData(NLevelMapInfo data, int sectionid) {
		int lastIndex = -1;
		for (int i=0;i<data.itemIDList.Count ;i++)
		{
			lastIndex = i;
			PveItem pveItem = NManagerRole.Instance .PveItemById (data.itemIDList [i]);
			PveInfo pveInfo = NManagerResource.Instance .PveInfoById (data.itemIDList [i]);
			if (i < listcardItems.Count )
			{
				listcardItems[i].gameObject.transform.localPosition = data.itemPosList[i];
				// Uses the same order as for a new card, because SetItemType depends on the two
				// setters before it.
				listcardItems[i].SetPveItem(pveItem,data, i);
				listcardItems[i].SetPveInfo(pveInfo,sectionid);
				listcardItems[i].SetItemType(data.itemTypeList[i]) ;
				listcardItems[i].gameObject .SetActive (true );
			}
			else
			{
				GameObject card =GameObject.Instantiate(cardItem) as GameObject;
				NRushLevelCardItem comcard =card.GetComponent<NRushLevelCardItem>();
				
				comcard.transform.parent = this.transform;
				comcard.transform.localScale = new Vector3(1, 1, 1);
				comcard.transform.localPosition = data.itemPosList[i];
				comcard.SetPveItem(pveItem,data, i);
				comcard.SetPveInfo(pveInfo, sectionid);
				comcard.SetItemType(data.itemTypeList[i]);
				comcard.gameObject .SetActive (true);
				listcardItems.Add (comcard );
			}
		}
		// lastIndex is the last filled index; with an empty itemIDList it stays -1, so every card is
		// hidden.
		for (int i=lastIndex+1;i<listcardItems.Count ; i++ )
		{
			listcardItems[i].gameObject .SetActive (false );
		}
	}
	
	public void SetBgTexture(string name , float width , float height ) 
	{
		string spath = "Texture/Level/"+name ;
		// Textures are cached by name in NManagerResource and loaded from Resources only on the
		// first request, so sections that share a background load it once.
		if (! NManagerResource.Instance.levelMapTextrues .ContainsKey (name ))
		{
			Texture texture = Resources.Load (spath )as Texture ;
			NManagerResource.Instance.levelMapTextrues.Add (name ,texture);
		}
		bgtexture.mainTexture =NManagerResource.Instance.levelMapTextrues [name];
		// The texture object's scale is set to width by height, with a depth of 1.
		bgtexture.gameObject .transform .localScale =new Vector3 (width ,height ,1);
	}
}
