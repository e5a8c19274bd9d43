using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The diamond shop: one NDiamondShopItem row per product of the loaded product list, in rateId
/// order; a tapped row buys its product.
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
			NProductInfo product = products[i];
			productList.AddItem(product, i, delegate(int index)
			{
				Buy(product.productId);
			});
		}
		productList.SetActiveAllItemByStart(products.Count);
	}

	// The server makes the order, then the device pays it; its PayResult reaches NManagerPlatformHelper,
	// and NManagerStore has the server credit a paid order.
	void Buy(string productId)
	{
		NRequest.LJPayShop(productId, delegate(LJPayShopResponse response)
		{
			NUtils.CallAndroidActivityFunc("Pay", productId);
		});
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIShopDiamond", null);
	}
}
