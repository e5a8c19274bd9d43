using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per language, each with its flag and its name; a row's place in item_list is the
/// language's index (NLanguageItem.ButtonLanguage).
/// </summary>
public class UILanguage : NViewBase
{
	public GameObject itemObj;
	public UIGrid grid;
	public List<GameObject> item_list = new List<GameObject>();

	public override void OpenPanel()
	{
		base.OpenPanel();
		for (int i = item_list.Count; i < NLanguageManager.LanguageCount; i++)
		{
			GameObject row = GameObject.Instantiate(itemObj) as GameObject;
			row.name = NLanguageManager.LanguageByIndex(i);
			row.transform.parent = grid.transform;
			row.transform.localScale = new Vector3(1, 1, 1);
			NLanguageItem item = row.GetComponent<NLanguageItem>();
			item.SetFlag("flag_" + NLanguageManager.LanguageByIndex(i));
			item.SetText(NLanguageManager.LanguageNameKey(i));
			item_list.Add(row);
		}
		grid.Reposition();
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UILanguage", null);
	}
}
