/*
 * Gates a button behind a level unlock. Check gives the button its locked or unlocked sprites. The
 * press handler forwards to funName on target only when the level is unlocked, and otherwise shows
 * an info popup.
 */
using UnityEngine;

public class NPvpAdapter : MonoBehaviour {

	public UIImageButton imageButton;
	public GameObject target;
	public string funName;
	public int unlockLevel ;

	public string lockspriteName = "common_button06_disable";
	public string unlockspriteName = "common_button06_normal";

	void Start()
	{
		Check();
	}

	public void Check()
	{
		if (NManagerRole.Instance.LevelIsUnlock(unlockLevel))
		{
			imageButton.normalSprite = unlockspriteName;
			imageButton.pressedSprite = unlockspriteName;
			imageButton.hoverSprite = unlockspriteName;
		}
		else
		{
			imageButton.normalSprite = lockspriteName;
			imageButton.pressedSprite = lockspriteName; 
			imageButton.hoverSprite = lockspriteName; 
		}
		
		// The button is enabled in both states, so the locked look comes only from the sprites.
		imageButton.Enable =true;
	}

	void _ButtonLockAdapter ()
	{
		if (NManagerRole.Instance.LevelIsUnlock (unlockLevel ))
		{
			// DontRequireReceiver lets a target without that method be skipped quietly. The
			// button's own object is passed as the argument.
			target .SendMessage (funName ,this.gameObject ,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			UIInfo.CreateInfo (406,UIInfo.ESpriteMode.ESM_None ,UIInfo.ETitleMode.ETM_Info,UIInfo.EButtonMode.EBM_Ok ,(InfoDelegate)null  );
		}
	}

}
