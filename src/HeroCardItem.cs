/*
 * Serializable set of scene object references that make up one hero card's display, including an
 * array of star objects.
 */
using UnityEngine;
using Google.ProtocolBuffers.Collections;
using com.norbelio.ilovemt.proto.client;

[System.Serializable]
public class HeroCardItem
{   public GameObject icon;
    public GameObject level;
    public GameObject add;
    public GameObject lv_label;
    public GameObject effect;
    public GameObject jingying;
    public GameObject[] star;
}
