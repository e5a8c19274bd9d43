/*
 * Shows one dropped reward and opens a detail view when it is clicked. DropData must run before
 * any click, because ButtonMessage reads the DropItem it stores. DropData fills the required
 * NAccessory as a card for ANIMAL drops and as a prop by material id for any other drop.
 * ButtonMessage checks the same type to open either hero info or material info as an overlay.
 */
using UnityEngine;

using com.norbelio.ilovemt.proto.client;
using System;
using System.Collections.Generic;

[RequireComponent (typeof (NAccessory))]
public class NMaterial : MonoBehaviour
{
    
    /// <summary>
    /// Mirrors the GameObject's own active flag and calls SetActive only when the value actually
    /// changes.
    /// </summary>
    public bool Enable
    {
        set
        {
            if (gameObject.activeSelf != value)
            {
                gameObject.SetActive(value);
            }
        }

        get
        {
            return gameObject.activeSelf;
        }
    }

    DropItem _dropItem = null;
    public NAccessory _accessory = null;

    public void DropData(DropItem item)
    {
        _dropItem = item;
        if (_dropItem.Type == PayType.ANIMAL)
        {
            _accessory.SetAccessory((int)AccessoryType.AT_CARD, 0, _dropItem.Card, 0, false);
        }
        else
        {
            _accessory.SetAccessory((int)AccessoryType.AT_PROP, 0, null, _dropItem.MaterialId, true);
        }
    }

    void ButtonMessage()
    {
        Log.Info("Material clicked");
        if (_dropItem.Type == PayType.ANIMAL)
        {
            Dictionary<string, object> datas = new Dictionary<string, object>();
            datas.Add("PlayAnimal", _dropItem.Card);
            
            NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIHeroInfo", datas);
        }
        else
        {
            Dictionary<string, object> datas = new Dictionary<string, object>();
            datas.Add("MaterialInfoId", _dropItem.MaterialId);
            datas.Add("MaterialInfoIgnore", true);
            NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIMaterialInfo", datas);   
        }
    }

}
