/*
 * Fills a grid with one item per monster from NManagerResource.MonsterList when the panel opens,
 * and destroys every item when it closes, so each opening rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActorList : NViewBase
{
	public UIGrid grid;
	public GameObject monsterListItemObj;
	
	[System.NonSerialized]
	public List<NMonsterdata> listData = new List<NMonsterdata>();
	[System.NonSerialized]
	public List<NMonsterListItem> listItems = new List<NMonsterListItem>();
	
	public override void OpenPanel ()
	{
		base.OpenPanel ();
		for(int i = 0; i < NManagerResource.Instance.MonsterList.Count; i++){
			listData.Add(NManagerResource.Instance.MonsterList[i]);
			AddItem(NManagerResource.Instance.MonsterList[i], i);
		}
	}
	
	/// <summary>
	/// Both lists must be cleared here; otherwise the next OpenPanel would append onto the old
	/// entries.
	/// </summary>
	public override void ClosePanel ()
	{
		base.ClosePanel ();
		for(int i = 0; i < listItems.Count; i++) {
			Destroy(listItems[i].gameObject);
		}
		listItems.Clear();
		listData.Clear();
	}
	
	private void AddItem(NMonsterdata data, int curIndex){
		GameObject monsterListItemObjTmp = Instantiate(monsterListItemObj) as GameObject;
		monsterListItemObjTmp.transform.parent = this.grid.transform;
		monsterListItemObjTmp.transform.localPosition = Vector3.zero;
		monsterListItemObjTmp.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		NMonsterListItem monsterListItem = monsterListItemObjTmp.GetComponent<NMonsterListItem>();

		// Only monsters before the player's LastMonsterSeq get their details. For example, with
		// LastMonsterSeq 3, items 0 to 2 are filled and the rest are added without data.
		if(curIndex < NManagerRole.Instance.UserInfo.LastMonsterSeq) {
			monsterListItem.SetMonster(data.mostermaininfo.ResourceName, data.mostermaininfo.Quality, (int)data.mostermaininfo.EffectType, data.mostermaininfo.ClassCard,curIndex);
		}
		
		listItems.Add(monsterListItem);
		
		// Repositions after every add, so the grid is laid out once per monster.
		grid.repositionNow = true;
		grid.Reposition();
	}

    private void ButtonClose()
    {
        NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorList");
    }


}
