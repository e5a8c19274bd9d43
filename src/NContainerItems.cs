using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The item shop grid: one item per unlocked item id, shown locked until the server's shop list
/// gives its price. The items report to the view that owns the container.
/// </summary>
public class NContainerItems : MonoBehaviour
{
	public GameObject itemObj;
	public UIGrid grid;

	private List<NPropItem> _items = new List<NPropItem>();
	private List<int> _itemIds = new List<int>();
	// Ids chosen before the shop list came; they are checked once it is there.
	private List<int> _selectIds = new List<int>();
	private bool _isReady = false;

	public void InitItems(List<int> itemIds, IItem owner)
	{
		CloseItem();
		_itemIds = new List<int>(itemIds);
		for (int i = 0; i < _itemIds.Count; i++)
		{
			GameObject go = Instantiate(itemObj) as GameObject;
			go.name = "Item" + _itemIds[i];
			go.transform.parent = grid.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			NPropItem item = go.GetComponent<NPropItem>();
			item._target = ((Component)owner).gameObject;
			item.Init();
			_items.Add(item);
		}
		grid.Reposition();

		List<NPropItem> items = _items;
		NRequest.GetShopList(delegate(MtShopListResponse response)
		{
			// The container was closed or filled again meanwhile.
			if (items != _items)
			{
				return;
			}
			for (int i = 0; i < _items.Count; i++)
			{
				for (int j = 0; j < response.ShopItemCount; j++)
				{
					if (response.GetShopItem(j).Id == _itemIds[i])
					{
						_items[i].SetItem(response.GetShopItem(j));
					}
				}
			}
			_isReady = true;
			List<int> ids = _selectIds;
			_selectIds = new List<int>();
			ids.ForEach(SelectItemById);
		});
	}

	public void SelectItemById(int id)
	{
		if (!_isReady)
		{
			_selectIds.Add(id);
			return;
		}
		for (int i = 0; i < _items.Count; i++)
		{
			if (_items[i].ShopItem != null && _items[i].ItemId == id)
			{
				_items[i].isChecked = true;
			}
		}
	}

	public List<int> CheckedItem()
	{
		List<int> ids = new List<int>();
		for (int i = 0; i < _items.Count; i++)
		{
			if (_items[i].isChecked)
			{
				ids.Add(_items[i].ItemId);
			}
		}
		return ids;
	}

	/// <summary>
	/// Unchecks every item, which gives back what its choice took, and removes the items.
	/// </summary>
	public void CloseItem()
	{
		for (int i = 0; i < _items.Count; i++)
		{
			_items[i].isChecked = false;
			Destroy(_items[i].gameObject);
		}
		_items = new List<NPropItem>();
		_selectIds.Clear();
		_isReady = false;
	}
}
