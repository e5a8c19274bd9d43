/*
 * Fills a small head-portrait card: the actor head by name, a "jingyinghead_" tier badge for
 * levelclass 1 to 3 (hidden for any other value), an attack icon named "attack" plus the value,
 * and the level label if one is assigned.
 */
using UnityEngine;

public class NActorHeadCard : MonoBehaviour {

    public NUIActorSprite card;
    public UISprite jingying;
    public UISprite attackicon;
    public NLevelLabel levellabel;

    public void SetHeadCard(string cardname, int levelclass, int attack, int level)
    {
        card.SetActorHeadByName(cardname);
        if (levelclass == 1)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingyinghead_1";
        }
        else if (levelclass == 2)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingyinghead_2";
        }
        else if (levelclass == 3)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingyinghead_3";
        }
        else
        {
            jingying.gameObject.SetActive(false);
        }
        attackicon.spriteName = "attack" + attack.ToString();
        // The level label is optional on this prefab; without one, the level step is skipped.
        if (levellabel!=null)
        {
            levellabel.SetLevel(level, levelclass);
        }
    }
}
