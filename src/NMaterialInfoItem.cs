/*
 * Shows one level entry: its title, level name, remaining tries and an optional go button, all
 * looked up from the level id. InitData keeps that id, and ButtonGo later uses it to open the
 * level info view for the same level.
 */
using UnityEngine;
using System.Collections.Generic;
using ilovemt.Utility;

public class NMaterialInfoItem : MonoBehaviour {

	public UILabel _labelTitle1;
	public UILabel _labelTitle2;
	public UILabel _labelNumber;
	public UIImageButton _imageButton;

	private int _levelId;


	
	public void InitData (int levelId, bool ignoreButton) 
	{
		_levelId = levelId;
		
		com.norbelio.ilovemt.proto.client.PveInfo pveInfo = NManagerResource.Instance .PveInfoById (_levelId );
		NLevelMapInfo levelInfo = NManagerResource.Instance .LevelByLevelId (_levelId );
		int index = NManagerResource.Instance .LevelIndexByLevelId (_levelId );
		
		string s1 = NManagerGame.NumberToChineseUpper (pveInfo.SectionId );
		_labelTitle1.text = NManagerGame.LevelTitle (_levelId );
		_labelTitle2.text = NLanguageManager.TextByKeyAndValue (levelInfo .itemNameLevel [index ]);
		
		com.norbelio.ilovemt.proto.client.PveItem pveItem = NManagerRole.Instance .PveItemById (_levelId );
		// Shows tries left over the maximum. For example, a MaxCount of 5 and a PlayCount of 2
		// give "3/5".
		_labelNumber.text = string.Format ("{0}/{1}",pveInfo.MaxCount -pveItem .PlayCount ,pveInfo .MaxCount );
		
		
		// When ignoreButton is set, the button is hidden. Otherwise it is shown, enabled only when
		// the level is unlocked, with a different text key for each state.
		if (ignoreButton )
		{
			_imageButton.gameObject.SetActive (false );
		}
		else
		{
			_imageButton.gameObject.SetActive (true );
			if (NManagerRole.Instance .LevelIsUnlock (_levelId ))
			{
				_imageButton.Enable = true ;
				_imageButton.label.text = NLanguageManager.TextByKeyAndValue (327);
			}
			else
			{
				_imageButton.Enable = false ;
				_imageButton.label.text = NLanguageManager.TextByKeyAndValue (328);
			}
		}

		
	}
	
	
	public void ButtonGo ()
	{
		// Steps back from the current view first, then opens the level info view as an overlay,
		// passing the role's PveItem under "LevelInfoData".
		NViewContainerBase.Instance.RunView (EViewRunMode.EPRM_Back, string.Empty, null);
		com.norbelio.ilovemt.proto.client.PveItem pveItem = NManagerRole.Instance .PveItemById (_levelId );
		Dictionary <string ,object > viewData =new Dictionary<string, object> ();
		viewData .Add ("LevelInfoData",pveItem );
		NViewContainerBase.Instance.RunView (EViewRunMode.EPRM_OverLayer, "UILevelInfo",viewData );
		
	}
}
