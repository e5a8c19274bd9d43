using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Where a material drops: one row for each level of the map whose drops hold it.
/// </summary>
public class UIMaterialInfo : NViewBase
{
	public GameObject itemObj;
	public UIGrid parent;

	private List<GameObject> _items = new List<GameObject>();

	public override void OpenPanel()
	{
		base.OpenPanel();
		int materialId = (int)NViewContainerBase.Instance.CurrentViewData("MaterialInfoId");
		bool ignore = (bool)NViewContainerBase.Instance.CurrentViewData("MaterialInfoIgnore");

		foreach (NLevelMapInfo map in NManagerResource.Instance.levelMapInfos.ElementList)
		{
			foreach (int levelId in map.itemIDList)
			{
				PveInfo pveInfo = NManagerResource.Instance.PveInfoById(levelId);
				if (pveInfo == null)
				{
					continue;
				}
				foreach (DropItem drop in pveInfo.DropItemList)
				{
					if (drop.Type != PayType.ANIMAL && drop.MaterialId == materialId)
					{
						GameObject item = Object.Instantiate(itemObj) as GameObject;
						item.transform.parent = parent.transform;
						item.GetComponent<NMaterialInfoItem>().InitData(levelId, ignore);
						_items.Add(item);
						break;
					}
				}
			}
		}
		parent.Reposition();
	}

	/// <summary>
	/// The rows are destroyed on close, as OpenPanel adds them again each time.
	/// </summary>
	public override void ClosePanel()
	{
		base.ClosePanel();
		for (int i = 0; i < _items.Count; i++)
		{
			Object.Destroy(_items[i]);
		}
		_items.Clear();
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
	}
}
