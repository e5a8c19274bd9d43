/*
 * Drives one shop slot for a single item. Init shows the locked placeholder, and SetItem fills the
 * sprites and labels from a shop record and decides whether the item is paid for or taken from
 * owned stock. When SelectItem receives the checkbox state, it checks the player can pay, then
 * deducts or refunds the price in gold or friend points, or lowers or raises the owned count. It
 * then reports to _target by SendMessage.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class NPropItem : NItem
{
	public GameObject _target;

	public GameObject _lockItem;

	public GameObject _unlockItem;

	public UISprite _itemSprite;

	public UISprite _goldSprite;

	public UILabel _goldLabel;

	public GameObject _checkObject;

	private MtShopDetail _shopItem;

	public GameObject _saleObject;

	public UILabel _freeLabel;

	private bool _isNeedPay = false;

	private bool _isSelected = false;

	public int _itemId = 0;

	public override int ItemId {
		get {
			return  _itemId;
		}
	}

	/// <summary>
	/// Reads and writes the first UICheckbox among the children. With no checkbox, the getter
	/// returns false and the setter does nothing.
	/// </summary>
	public override bool isChecked {
		set {
			UICheckbox checkbox = GetComponentInChildren<UICheckbox>();
			if(checkbox != null && checkbox.isChecked != value) {
				checkbox.isChecked = value;
			}
		}
		get {
			UICheckbox checkbox = GetComponentInChildren<UICheckbox>();
			if(checkbox != null) {
				return  checkbox.isChecked;
			}
			return false;
		}
	}

	public bool isSale {
		get {
			// Any nonzero IsSale counts as on sale.
			return  !(_shopItem.IsSale == 0);
		}
	}

	public MtShopDetail ShopItem {
		get {
			return  _shopItem;
		}
	}

	public void Init()
	{
		_lockItem.SetActive(true);
		_unlockItem.SetActive(false);
	}

	public static string PaySpriteName(MtShopDetail item)
	{
		string spriteName = string.Empty;
		switch(item.PayType) {
			case PayType.NONE:
				spriteName = "itemshop_choujiang";
				break;
			case PayType.GOLD:
				spriteName = "itemshop_gold";
				break;
			case PayType.FRIEND_POINT:
				spriteName = "itemshop_yongqi";
				break;
		}
		return  spriteName;
	}

	public void SetItem(MtShopDetail item)
	{
		_shopItem = item;
		_lockItem.SetActive(false);
		_unlockItem.SetActive(true);
		_itemSprite.spriteName = NManagerResource.Instance.ItemInfoById(item.Id).ResourceName;
		_goldSprite.spriteName = NPropItem.PaySpriteName(item);
		_itemId = item.Id;
		if(isSale) {
			_saleObject.SetActive(true);
			_goldLabel.text = ItemPrice().ToString();
		}
		else {
			_saleObject.SetActive(false);
			_goldLabel.text = this.ItemPrice().ToString();
		}
		// A count of zero means nothing is owned, so the price is shown (hidden for PayType NONE)
		// and selection must be paid for. Otherwise the owned count replaces the price.
		if(item.Num == 0) {
			_freeLabel.gameObject.SetActive(false);
			if(item.PayType == PayType.NONE) {
				_goldLabel.gameObject.SetActive(false);
			}
			else {
				_goldLabel.gameObject.SetActive(true);
				_goldSprite.gameObject.SetActive(true);
			}
			_isNeedPay = true;
		}
		else {
			_goldLabel.gameObject.SetActive(false);
			_goldSprite.gameObject.SetActive(false);
			_freeLabel.gameObject.SetActive(true);
			_freeLabel.text = item.Num.ToString();
			_isNeedPay = false;
		}
	}

	/// <summary>
	/// Example: PayNum 100, ActivityPrice 80 and IsSale 1 give 80. PayType NONE always costs 1.
	/// </summary>
	private int ItemPrice()
	{
		if(ShopItem.PayType == PayType.NONE) {
			return  1;
		}
		if(isSale) {
			return  ShopItem.ActivityPrice;
		}
		return  ShopItem.PayNum;
	}

	/// <summary>
	/// The sign of price picks the direction: negative when selecting, positive when deselecting.
	/// With gold 500 and price 80, selecting leaves 420. For owned stock only the sign matters, and
	/// the count moves by exactly one.
	/// </summary>
	private void ModifyItemNum(int price)
	{
		if(_isNeedPay) {
			switch(ShopItem.PayType) {
				case PayType.NONE:
				case PayType.RMB:
					break;
				case PayType.GOLD:
					NManagerRole.ModifyUserInfo(delegate(MtPlayerInfo.Builder builder) {
						builder.Gold += price;
					}
					, false);
					break;
				case PayType.FRIEND_POINT:
					NManagerRole.ModifyUserInfo(delegate(MtPlayerInfo.Builder builder) {
						builder.FriendPoint += price;
					}
					, false);
					break;
			}
		}
		else {
			MtShopDetail.Builder builder = _shopItem.ToBuilder();
			if(price > 0) {
				builder.Num++;
			}
			else {
				builder.Num--;
			}
			_shopItem = builder.Build();
			_freeLabel.text = ShopItem.Num.ToString();
		}
	}

	/// <summary>
	/// RMB and NONE return false. A gold shortfall opens a dialog whose button requests the gold
	/// shop.
	/// </summary>
	private bool CheckPayItem()
	{
		bool flag = false;
		switch(ShopItem.PayType) {
			case PayType.RMB:
				break;
			case PayType.GOLD:
				if(NManagerRole.Instance.UserInfo.Gold >= ItemPrice()) {
					flag = true;
				}
				else {
					UIInfo.CreateInfo(NLanguageManager.Text("29"), UIInfo.ESpriteMode.ESM_Gold, UIInfo.ETitleMode.ETM_Shop, UIInfo.EButtonMode.EBM_Ok, delegate {
						NRequest.NetGoldShop();
					}
					, null);
					flag = false;
				}
				break;
			case PayType.FRIEND_POINT:
				if(NManagerRole.Instance.UserInfo.FriendPoint >= ItemPrice()) {
					flag = true;
				}
				else {
					UIInfo.CreateInfo(NLanguageManager.Text("31"), UIInfo.ESpriteMode.ESM_FriendPoint, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, null, null);
					flag = false;
				}
				break;
		}
		return  flag;
	}

	private void SelectItem(bool isChecked)
	{
		// ClearItem is sent before affordability is checked, so it goes out even when selection
		// then fails.
		if(isChecked && ShopItem.Num <= 0) {
			_target.SendMessage("ClearItem", this);
		}
		if(isChecked && ShopItem.Num <= 0 && !CheckPayItem()) {
			// Unticks the checkbox so the slot does not stay checked for an item the player cannot
			// pay for.
			this.isChecked = false;
			Log.Info("can't select this item");
		}
		else {
			if(isChecked) {
				_checkObject.SetActive(true);
				_isSelected = true;
				ModifyItemNum(-ItemPrice());
			}
			else {
				_checkObject.SetActive(false);
				// _isSelected keeps a deselect without an earlier successful select from crediting
				// a refund.
				if(_isSelected) {
					ModifyItemNum(ItemPrice());
				}
				_isSelected = false;
			}
			if(_target != null) {
				_target.SendMessage("SelectItem", this);
			}
		}
	}
}
