/*
 * Fills a full-size card: a background chosen by quality, the actor image by name, a tier badge,
 * an attack icon and the level label. SetMosterCard is the same path, except that it always hides
 * the badge and passes tier 0 to the level label.
 */
using UnityEngine;

public class NActorCard : MonoBehaviour
{
    public UISprite bg;
    public NUIActorSprite card;
    public UISprite jingying;
    public UISprite attackicon;
    public NLevelLabel levellabel;

    void Start()
    {
        // Places the level label once at a fixed offset, 75 units below the card centre and
        // slightly in front of it.
        levellabel.transform.localPosition = new Vector3(0,-75,-2);
    }

    public void SetCard(int quality,string cardname,int levelclass,int attack,int level)
    {
        bg.spriteName = NManagerGame.LvBgByInt(quality);
        card.SetActorByName(cardname);
        
        // levelclass 1 to 3 selects jingying_1 to jingying_3; any other value hides the badge.
        if (levelclass == 1)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingying_1";
        }
        else if (levelclass == 2)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingying_2";
        }
        else if (levelclass == 3)
        {
            jingying.gameObject.SetActive(true);
            jingying.spriteName = "jingying_3";
        }
        else
        {
            jingying.gameObject.SetActive(false);
        }
        // For example, attack 3 gives the sprite "attack3".
        attackicon.spriteName = "attack" + attack.ToString();
        levellabel.SetLevel(level,levelclass);
    }

    public void SetMosterCard(int quality, string cardname, int attack, int level)
    {
        bg.spriteName = NManagerGame.LvBgByInt(quality);
        card.SetActorByName(cardname);
        jingying.gameObject.SetActive(false);
        attackicon.spriteName = "attack" + attack.ToString();
        levellabel.SetLevel(level, 0);
    }

    /// <summary>
    /// Updates only the level label; background, image and badge keep their current state.
    /// </summary>
    public void SetLevel(int level)
    {
        levellabel.SetLevel(level);
    }
}
