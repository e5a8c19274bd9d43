/*
 * Serializable group of the sprite, actor sprite and label shown for one material.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

[System.Serializable]
public class MaterialItem
{
    public UISprite materialIcon;
    public NUIActorSprite cardIcon;
    public UILabel label;
}
