/*
 * Holds inspector references for one drop entry: a name label, icons, a card sprite and two more
 * sprites.
 */
using UnityEngine;

public class NDropObject : MonoBehaviour
{
    public UILabel name;
    public NAutoGetPlayerIcon icon;
    public GameObject defaulticon;
    public NUIActorSprite card;
    public UISprite jingying;
    public UISprite attackicon;
}
