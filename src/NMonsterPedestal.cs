/*
 * Fills a pedestal display from a Monster. Quality picks the pedestal sprite, the resource name
 * picks the actor, and the effect type picks an attribute icon. The class-card count is shown as a
 * plus label.
 */
using UnityEngine;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

public class NMonsterPedestal : MonoBehaviour
{

    public UISprite _spritePedestal;
    public NUIActorSprite _monster;
    public UISprite _spriteEffect;
    public UILabel  _labelClassCards;

    public void Card(Monster monster)
    {
        _spritePedestal.spriteName = NManagerGame.LvBgByInt(monster.Quality);
        _monster.SetActorByName(monster.ResourceName);
        Dictionary<BossEffectType, string> map = new Dictionary<BossEffectType, string>();
        map.Add(BossEffectType.BET_None, "common_icon_04");
        //属性图标
        map.Add(BossEffectType.BET_Water, "attack1");
        map.Add(BossEffectType.BET_Fire, "attack2");
        map.Add(BossEffectType.BET_Wood, "attack3");

        // An effect type that is not in the map leaves the icon sprite unchanged.
        if (map.ContainsKey(monster.EffectType))
        {
            _spriteEffect.spriteName = map[monster.EffectType];
        }
        // A count of 0 hides the label, while 2 shows +2.
        _labelClassCards.gameObject.SetActive(monster.ClassCard > 0);
        _labelClassCards.text = "+" + monster.ClassCard.ToString();
    }
}
