/*
 * Chooses a UIImageButton's sprites at start: the sina names when NManagerGame.IsSinaPlatform() is
 * true, the other names otherwise, with hover reusing the normal sprite in both cases.
 */
using UnityEngine;

public class NButtonAdapter : MonoBehaviour
{
    public UIImageButton imageButton;

    public string otherNormalName = string.Empty;
    public string otherPressedName = string.Empty;
    public string sinaNormalName = string.Empty;
    public string sinaPressedName = string.Empty;
		
	void Start()
	{
        // Falls back to a UIImageButton on the same object; if there is none, nothing changes.
        if (imageButton == null)
        {
            imageButton = GetComponent<UIImageButton>();
        }

	    if (imageButton != null)
		{
			if (NManagerGame.IsSinaPlatform())
			{
				imageButton.normalSprite = sinaNormalName;
				imageButton.hoverSprite = sinaNormalName;
				imageButton.pressedSprite = sinaPressedName;
			}
			else
			{
				imageButton.normalSprite = otherNormalName;
				imageButton.hoverSprite = otherNormalName;
				imageButton.pressedSprite = otherPressedName;
			}

            imageButton.Enable = true;
		}
	}
}
