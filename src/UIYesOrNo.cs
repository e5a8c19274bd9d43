/*
 * Shows a question over the current view, using view data built by the static CreateInfo helpers,
 * which store the text and the two delegates under fixed keys. Show reads that data both on open
 * and on reopen. Each answer fetches its delegate, goes back, then runs it; a null delegate only
 * closes the box.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Question laid over the current view. Yes and No go back, then run their delegate.
/// </summary>
public class UIYesOrNo : NViewBase
{
	public UILabel _text;

	private Dictionary<string, object> _panelData;

	public override void OpenPanel()
	{
		base.OpenPanel();
		Show();
	}

	public override void ReOpenPanel()
	{
		base.ReOpenPanel();
		Show();
	}

	private void Show()
	{
		_panelData = NViewContainerBase.Instance.CurrentViewData();
		_text.text = _panelData["YesOrNoText"] as string;
	}

	private void ButtonYes()
	{
		Answer("YesDelegate");
	}

	private void ButtonNo()
	{
		Answer("NoDelegate");
	}

	private void Answer(string key)
	{
		var answer = _panelData[key] as InfoDelegate;
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
		if (answer != null)
		{
			answer();
		}
	}

	public static void CreateInfo(int textKey, InfoDelegate onYes, InfoDelegate onNo)
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("YesOrNoText", NLanguageManager.TextByKeyAndValue(textKey));
		dict.Add("YesDelegate", onYes);
		dict.Add("NoDelegate", onNo);
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIYesOrNo", dict);
	}

	public static void CreateInfo(ENoticeInfo notice, InfoDelegate onYes)
	{
		// The notice's value is used as the text key, and No only closes the box.
		CreateInfo((int)notice, onYes, null);
	}
}
