/*
 * Fills one diamond shop row from an NProductInfo: the point amount, the gift text and a
 * whole-number price.
 */
using UnityEngine;

public class NDiamondShopItem : NListTreeItemBase
{
    public GameObject numberObj;
    public GameObject discountObj;
    public GameObject priceObj;

    public override void Refresh(object param, int index, ListTreeItemDelegate del, params object[] agrs)
    {
        base.Refresh(param, index, del, agrs);

        NProductInfo shopInfo = param as NProductInfo;
        numberObj.GetComponent<UILabel>().text = shopInfo.point.ToString();
        discountObj.GetComponent<UILabel>().text = shopInfo.gift;
        int productPrice = 0;
        // The price string is cut at its first dot and then parsed; for example, "6.00" shows ¥6,
        // and a part that does not parse shows ¥0.
        int pointIndex = shopInfo.price.IndexOf('.');
        string money = pointIndex >= 0 ? shopInfo.price.Substring(0, pointIndex) : shopInfo.price;
        int.TryParse(money, out productPrice);

        priceObj.GetComponent<UILabel>().text = string.Format("¥{0}", productPrice);
    }

    /// <summary>
    /// A click goes to the base class, which passes this row's index to the list delegate.
    /// </summary>
    protected virtual void ButtonEvent()
    {
        base.ButtonMessage();
    }
}
