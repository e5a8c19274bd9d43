using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// A paged card picker: each page shows as many cards as there are slots. Moving the cards left
/// shows the next page, moving them right the one before.
/// </summary>
public class NSelectMonsterView : MonoBehaviour
{
	public NActorCard[] items;
	public GameObject[] selects;

	[System.NonSerialized]
	public List<SelectItemData> listCardDatas = new List<SelectItemData>();
	[System.NonSerialized]
	public int pageIndex = 1;
	[System.NonSerialized]
	public int maxPageIndex = 1;

	// A tap on a slot reaches ClickItem with the slot's object.
	void Awake()
	{
		for (int i = 0; i < items.Length; i++)
		{
			UIButtonMessage message = items[i].gameObject.AddComponent<UIButtonMessage>();
			message.target = gameObject;
			message.functionName = "ClickItem";
		}
	}

	public void ClearMonsterData()
	{
		listCardDatas.Clear();
		pageIndex = 1;
		maxPageIndex = 1;
	}

	// A non-zero isSelect marks the card chosen.
	public void AddMonster(int isSelect, PlayerCard card, Callback onClick)
	{
		SelectItemData data = new SelectItemData();
		data.card = card;
		data.isSelect = isSelect != 0;
		data.onClick = onClick;
		listCardDatas.Add(data);
		maxPageIndex = System.Math.Max(1, (listCardDatas.Count + items.Length - 1) / items.Length);
	}

	/// <summary>
	/// Shows the cards of the current page; slots past the last card are hidden.
	/// </summary>
	public void UpdateItems()
	{
		for (int i = 0; i < items.Length; i++)
		{
			int index = (pageIndex - 1) * items.Length + i;
			bool used = index < listCardDatas.Count;
			items[i].gameObject.SetActive(used);
			selects[i].SetActive(used && listCardDatas[index].isSelect);
			if (!used)
			{
				continue;
			}
			SelectItemData data = listCardDatas[index];
			items[i].SetCard(data.card.Quality, data.card.ResouceName, data.card.ClassCard, (int)data.card.BossEffect, data.card.Level);
			foreach (UIWidget widget in items[i].GetComponentsInChildren<UIWidget>(true))
			{
				widget.alpha = data.iconAphla;
			}
		}
	}

	public void EventMoveLeftItem()
	{
		if (pageIndex < maxPageIndex)
		{
			pageIndex++;
			UpdateItems();
		}
	}

	public void EventMoveRightItem()
	{
		if (pageIndex > 1)
		{
			pageIndex--;
			UpdateItems();
		}
	}

	void ClickItem(GameObject slot)
	{
		for (int i = 0; i < items.Length; i++)
		{
			int index = (pageIndex - 1) * items.Length + i;
			if (items[i].gameObject == slot && index < listCardDatas.Count && listCardDatas[index].onClick != null)
			{
				listCardDatas[index].onClick();
			}
		}
	}
}
