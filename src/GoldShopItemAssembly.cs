using UnityEngine;

/// <summary>
/// The labels of one gold shop entry: the amount of gold and its price.
/// </summary>
[System.Serializable]
public class GoldShopItemAssembly
{
	public GameObject count;
	public GameObject Price;
}
