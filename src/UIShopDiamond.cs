using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The diamond shop: one NDiamondShopItem row per product of the loaded product list, in rateId
/// order.
/// </summary>
public class UIShopDiamond : NViewBase
{
	public NListTreeView productList;

	public override void OpenPanel()
	{
		base.OpenPanel();
		List<NProductInfo> products = new List<NProductInfo>(NManagerResource.Instance.MapProductInfos.Values);
		products.Sort((a, b) => a.rateId.CompareTo(b.rateId));
		for (int i = 0; i < products.Count; i++)
		{
			productList.AddItem(products[i], i, null);
		}
		productList.SetActiveAllItemByStart(products.Count);
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIShopDiamond", null);
	}
}
