/*
 * Shows one reward entry by first hiding every child widget and then turning on only the ones that
 * fit the reward type. Currency-like types get an icon from a fixed sprite map. Cards get a head
 * portrait, an attack sprite and a tier badge. Props show either a material sprite or an item
 * sprite, chosen by a flag. The count label is filled for every handled type, but is blanked when
 * the count is below one.
 */
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;

public class NAccessory : MonoBehaviour
{
    public UISprite icon;
    public UISprite prop;
    public UISprite materail;
    public NUIActorSprite cardhead;
    public UISprite cardattack;
    public UISprite cardclass;
    public UILabel num;

    /// <summary>
    /// accessorytype is cast straight to AccessoryType, and a value outside the switch cases leaves
    /// all widgets hidden except the count label, which keeps its old text unless count is below
    /// one. card is read only for AT_CARD; propid and isMaterail are read only for AT_PROP.
    /// </summary>
    public void SetAccessory(int accessorytype, int count,Card card, int propid,bool isMaterail)
    {
        AccessoryType type = (AccessoryType)accessorytype;

        // The map is rebuilt on every call. Its keys are exactly the five currency cases below, so
        // the lookup at the icon assignment always finds a key.
        Dictionary<AccessoryType,string> dictiocn = new Dictionary<AccessoryType, string>();
        dictiocn.Add(AccessoryType.AT_DIAMOND,"common_jiangli_02");
        dictiocn.Add(AccessoryType.AT_GLOD, "common_jiangli_03");
        dictiocn.Add(AccessoryType.AT_FRIENDPOINT, "common_yongqi");
        dictiocn.Add(AccessoryType.AT_STRENGTH, "common_jiangli_01");
        dictiocn.Add(AccessoryType.AT_ANIMALSTONE, "common_jiangli_04");

        // Everything is reset first because one component can be refilled with a different reward
        // type, and without this, widgets from the previous type would stay visible.
        icon.gameObject.SetActive(false);
        cardhead.gameObject.SetActive(false);
        cardattack.gameObject.SetActive(false);
        cardclass.gameObject.SetActive(false);
        prop.gameObject.SetActive(false);
        materail.gameObject.SetActive(false);
        num.gameObject.SetActive(true);

        switch (type)
        {
            case AccessoryType.AT_DIAMOND:
            case AccessoryType.AT_GLOD:
            case AccessoryType.AT_FRIENDPOINT:
            case AccessoryType.AT_STRENGTH:
            case AccessoryType.AT_ANIMALSTONE:
                icon.gameObject.SetActive(true);
                icon.spriteName = dictiocn[type];
                num.text = "x" + count;
                icon.MarkAsChanged();
                break;

            case AccessoryType.AT_CARD:
                // ClassCard 1, 2 or 3 selects jingyinghead_1, _2 or _3; any other value hides the
                // tier badge.
                if (card.ClassCard == 1)
                {
                    cardclass.gameObject.SetActive(true);
                    cardclass.spriteName = "jingyinghead_1";
                }
                else if (card.ClassCard == 2)
                {
                    cardclass.gameObject.SetActive(true);
                    cardclass.spriteName = "jingyinghead_2";
                }
                else if (card.ClassCard == 3)
                {
                    cardclass.gameObject.SetActive(true);
                    cardclass.spriteName = "jingyinghead_3";
                }
                else
                {
                    cardclass.gameObject.SetActive(false);
                }
                // The attack sprite name is "attack" plus the numeric effect.
                cardattack.gameObject.SetActive(true);
                cardattack.spriteName = "attack" + ((int)card.BossEffect).ToString();
                cardhead.gameObject.SetActive(true);
                cardhead.SetActorHeadByName(card.ResouceName);
                num.text = "x" + count;
                break;

            case AccessoryType.AT_PROP:
                // isMaterail selects both the lookup table (the material table or the item info
                // table) and which of the two sprite widgets shows the result.
                if (isMaterail)
                {
                    MtMaterialItem materail_item = NManagerResource.Instance.MaterialById(propid);
                    materail.gameObject.SetActive(true);
                    materail.spriteName = materail_item.ResouceName;
                }
                else
                {
                    prop.gameObject.SetActive(true);
                    prop.spriteName = NManagerResource.Instance.ItemInfoById(propid).ResourceName;
                }
                num.text = "x" + count;
                break;
        }

        // This runs after the switch so it overrides the "x" text: count 0 gives an empty label
        // instead of "x0".
        if (count<1)
        {
            num.text = string.Empty;
        }
    }
    
}
