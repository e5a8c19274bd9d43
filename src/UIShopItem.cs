/*
 * Item selection view before an infinite-mode game. It fills the item container with shop item
 * ids, shows one of five random text lines, and after the frame ends re-selects the items checked
 * last time. The checked ids are kept in a static list, saved both on close and on start, so the
 * choice carries over between openings. Selecting an item shows its name and description.
 */
using System;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

public class UIShopItem : NViewBase, IItem
{
    private static List<int> _lastSelectItem = new List<int>();

    public UILabel _labelItemDescription;
    public UILabel _labelItemName;
    public UILabel _labelMtWord;
    public NContainerItems _containerItems;

    public override void OpenPanel()
    {
        List<int> itemids = NManagerResource.Instance.ItemShop();
        _containerItems.InitItems(itemids, this);

        NGlobal.instanse.playInMode = GameMode.GM_INFINITE;
        // Random.Range with int arguments excludes the upper bound, so the key is one of 811000 to
        // 811004.
        int key = 811000 + UnityEngine.Random.Range(0, 5);
        _labelMtWord.text = NLanguageManager.TextByKeyAndValue(key);

		StartEndOfFrame();
    }

    public override void EndOfFrame()
    {
        Log.Info("LastSelectItem Count : {0}", _lastSelectItem.Count);
        for (int i = 0; i < _lastSelectItem.Count; i++)
        {
            _containerItems.SelectItemById(_lastSelectItem[i]);
        }

        // 初始化文字提示
        InitDescription(null);
    }

    public override void ClosePanel()
    {
        // 保存上一次选择的道具
        _lastSelectItem = _containerItems.CheckedItem();
        _containerItems.CloseItem();

        base.ClosePanel();
    }

    private void InitDescription(NItem item)
    {
        // Keys are offset by the item id: item 3 uses name key 1110003 and description key
        // 1100003. A null or unchecked item shows text 311 and an empty name.
        int itemNameKey = 1110000;
        int itemDesKey = 1100000;
        if (item != null && item.IsChecked)
        {
            _labelItemDescription.text = NLanguageManager.TextByKeyAndValue(itemDesKey + item.ItemId);
            _labelItemName.text = NLanguageManager.TextByKeyAndValue(itemNameKey + item.ItemId);
        }
        else
        {
            _labelItemDescription.text = NLanguageManager.TextByKeyAndValue(311);
            _labelItemName.text = string.Empty;
        }
    }

    public void SelectItem(NItem item)
    {
        InitDescription(item);
    }

    public void ClearItem(NItem item)
    {

    }

    public void ButtonStart()
    {
        NTalkingData.OnEventButton("StartGame");
        List<int> ret = _containerItems.CheckedItem();
        _lastSelectItem = ret;
        Log.Info("LastSelectItem Count : {0}", _lastSelectItem.Count);
        NRequest.GameReadyRequest(NGlobal.DEFAULT_USEHEART_STRENGTHNUM, ret, GameMode.GM_INFINITE, 0, 0);
    }
}
