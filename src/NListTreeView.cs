/*
 * Keeps a reusable pool of list items under a UIGrid. Each item is a copy of viewItemObj that
 * carries an NListTreeItemBase. AddItem refreshes the item at a data index, or creates one when
 * the index is past the end of the pool. Hidden items stay in the pool for reuse, while destroyed
 * items are removed from it. Every change asks the grid to lay out its children again. Most
 * changes also move this object back to init_pos, which Start records and SetListPosition can
 * replace.
 */
using UnityEngine;
using System.Collections.Generic;

public class NListTreeView : MonoBehaviour {

	public GameObject viewItemObj;
	public UIGrid grid;
	public int maxItemsCount = 60;

	Vector3 init_pos;
	ListTreeItemDelegate item_delegate;
	List<NListTreeItemBase> listItems = new List<NListTreeItemBase>();


	/// <summary>
	/// Counts only active items, so hidden items kept for reuse do not count toward maxItemsCount.
	/// </summary>
	public int ListTreeItemsCount {
		get {
			int activeCount = 0;
			for( int i=0; i<listItems.Count;i++){
				if( listItems[i].gameObject.activeSelf ){
					activeCount++;
				}
			}
			return activeCount;
		}
	}
	
	// Use this for initialization
	void Start () {
		grid = GetComponent<UIGrid>();
		init_pos = transform.localPosition;
	}

	public virtual void SetListPosition( Vector3 pos ){
		init_pos = pos;
	}

	public NListTreeItemBase TreeItemByIndex( int index ){
		if( index < listItems.Count ){
			return listItems[index];
		}
		Log.Warning("TreeItemByIndex : {0} == null",index);
		return null;
	}
	
	public virtual void AddItem(object param, int dataindex, ListTreeItemDelegate del , params object[] args)
	{
		if(  ListTreeItemsCount >= maxItemsCount ){
			Log.Error("ListTreeItemsCount > maxItemsCount, please check it");
			return;
		}

		// An index at or past the end of the pool adds one item, numbered with the current pool
		// size. With 3 items and a dataindex of 7, the new item gets index 3.
		if( dataindex >= listItems.Count ){
			GameObject go = Instantiate( viewItemObj )as GameObject;
			go.transform.parent = transform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			go.transform.localPosition = Vector3.zero;
			
			NListTreeItemBase item = go.GetComponent<NListTreeItemBase>();
			item.Refresh(param,listItems.Count,del,args);
			item.gameObject.SetActive(true);
			
			listItems.Add(item);
		}else{
			NListTreeItemBase item = listItems[dataindex];
			item.Refresh(param,dataindex,del,args);
			item.gameObject.SetActive(true);
		}
		
		grid.repositionNow = true;
		grid.Reposition();
	}

	public virtual void DestroyItemByIndex(int index ){
		NListTreeItemBase item = listItems[index];
		listItems.RemoveAt(index);
		Destroy(item.gameObject);
		grid.repositionNow = true;
		grid.Reposition();
		ResetPosition();
	}

	public virtual void DestroyAllItemByStart(int istart ){
		// The i-- and i++ together leave i at istart. Each pass therefore destroys whichever item
		// has just moved into that slot, until only istart items remain.
		for( int i=istart;i<listItems.Count; i-- , i++ ){
			DestroyItemByIndex(i);
		}
		grid.repositionNow = true;
		grid.Reposition();
		ResetPosition();
	}

	public virtual void SetActiveItemByIndex(int index, bool active = false ){
		listItems[index].gameObject.SetActive(active);
		grid.repositionNow = true;
		grid.Reposition();
		ResetPosition();
	}

	public virtual void SetActiveAllItemByStart( int istart, bool active = false){
		for( int i=istart;i<listItems.Count;i++){
			listItems[i].gameObject.SetActive(active);
		}
		grid.repositionNow = true;
		grid.Reposition();
		ResetPosition();
	}

	public virtual void ResetPosition(){
		transform.localPosition = init_pos;
	}
}
