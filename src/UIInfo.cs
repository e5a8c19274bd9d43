using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Message box laid over the current view. The static Create* helpers build its view data and open
/// it; OpenPanel shows that data.
/// </summary>
public class UIInfo : NViewBase
{
	public enum ESpriteMode
	{
		ESM_None,
		ESM_Fail,
		ESM_FriendPoint,
		ESM_Strength,
		ESM_Gold,
		ESM_Diamond,
		ESM_Ok,
	}

	public enum ETitleMode
	{
		ETM_Info,
		ETM_Shop,
	}

	public enum EButtonMode
	{
		// OK and the close button.
		EBM_Ok,
		// OK only: no close button.
		EBM_OkNoClose,
	}

	// Sprite names by ESpriteMode; ESM_None hides the sprite.
	private static string[] _spriteNames = { "", "info_fail", "info_friendpoint", "info_strength", "info_gold", "info_diamond", "info_ok" };

	// Text keys of the share notices, without and with a reward.
	private const int ShareTextKey = 1152;
	private const int ShareRewardTextKey = 1153;

	public UILabel _text;
	public UISprite _sprite;
	public GameObject _titleInfo;
	public GameObject _titleShop;
	public GameObject _buttonClose;

	private Dictionary<string, object> _panelData;

	public override void OpenPanel()
	{
		base.OpenPanel();
		Show();
	}

	// A new instance made for a box that was under another one has not been shown yet.
	public override void ReOpenPanel()
	{
		base.ReOpenPanel();
		Show();
	}

	private void Show()
	{
		_panelData = NViewContainerBase.Instance.CurrentViewData();
		_text.text = _panelData["InfoText"] as string;
		var spriteMode = (ESpriteMode)_panelData["InfoSpriteMode"];
		_sprite.gameObject.SetActive(spriteMode != ESpriteMode.ESM_None);
		_sprite.spriteName = _spriteNames[(int)spriteMode];
		var titleMode = (ETitleMode)_panelData["InfoTitleMode"];
		_titleInfo.SetActive(titleMode == ETitleMode.ETM_Info);
		_titleShop.SetActive(titleMode == ETitleMode.ETM_Shop);
		_buttonClose.SetActive((EButtonMode)_panelData["InfoButtonMode"] == EButtonMode.EBM_Ok);
	}

	private void ButtonOk()
	{
		var onOk = _panelData["InfoDelegate"] as InfoDelegate;
		// OK goes back, then runs its delegate, in both button modes.
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
		if (onOk != null)
		{
			onOk();
		}
	}

	private void ButtonClose()
	{
		var onClose = _panelData["InfoCloseDelegate"] as InfoDelegate;
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
		if (onClose != null)
		{
			onClose();
		}
	}

	public static void CreateInfo(int textKey, ESpriteMode spriteMode, ETitleMode titleMode, EButtonMode buttonMode, InfoDelegate onOk = null)
	{
		CreateInfo(NLanguageManager.TextByKeyAndValue(textKey), spriteMode, titleMode, buttonMode, onOk, null);
	}

	/// <summary>
	/// onClose runs when the box is left by its close button instead of OK.
	/// </summary>
	public static void CreateInfo(string text, ESpriteMode spriteMode, ETitleMode titleMode, EButtonMode buttonMode, InfoDelegate onOk = null, InfoDelegate onClose = null)
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("InfoText", text);
		dict.Add("InfoSpriteMode", spriteMode);
		dict.Add("InfoTitleMode", titleMode);
		dict.Add("InfoButtonMode", buttonMode);
		dict.Add("InfoDelegate", onOk);
		dict.Add("InfoCloseDelegate", onClose);
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIInfo", dict);
	}

	/// <summary>
	/// A server error: it can only be left by OK, and its delegate (often back to login) runs once it is closed.
	/// </summary>
	public static void CreateNetErrorInfo(int textKey, InfoDelegate onOk = null)
	{
		CreateNetErrorInfo(NLanguageManager.TextByKeyAndValue(textKey), onOk);
	}

	public static void CreateNetErrorInfo(string text, InfoDelegate onOk = null)
	{
		CreateInfo(text, ESpriteMode.ESM_Fail, ETitleMode.ETM_Info, EButtonMode.EBM_OkNoClose, onOk);
	}

	/// <summary>
	/// A server notice the player can go on from: OK goes back, then opens what the delegate opens.
	/// </summary>
	public static void CreateNetErrorInfo2(int textKey, InfoDelegate onOk)
	{
		CreateInfo(textKey, ESpriteMode.ESM_Fail, ETitleMode.ETM_Info, EButtonMode.EBM_Ok, onOk);
	}

	/// <summary>
	/// Tells the player a share was sent; reward says that it earns something. onClose runs however
	/// the box is left.
	/// </summary>
	public static void CreateShareInfo(bool reward = false, InfoDelegate onClose = null)
	{
		var text = NLanguageManager.TextByKeyAndValue(reward ? ShareRewardTextKey : ShareTextKey);
		CreateInfo(text, ESpriteMode.ESM_Ok, ETitleMode.ETM_Info, EButtonMode.EBM_Ok, onClose, onClose);
	}
}
