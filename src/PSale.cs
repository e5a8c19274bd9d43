/*
 * Shows or hides a popup; ShowSale activates the object and sets its sprite name and label text
 * together.
 */
using UnityEngine;

public class PSale : MonoBehaviour
{
public UISprite _goldSprite;
public UILabel _goldLabel;

void Start ()
{
	
}

void Update()
{
	
}

public void ShowSale(string spriteName, string labelContent)
{
	gameObject.SetActive(true);
	_goldSprite.spriteName = spriteName;
	_goldLabel.text = labelContent;
}

public void HideSale()
{
	gameObject.SetActive(false);
}
}
