using UnityEngine;

/// <summary>
/// Container of the game scene.
/// </summary>
public class NContainerGame : NViewContainerBase
{
	// Views run while a level is played and when it ends; each prefab's last path part is the view's name.
	private static string[] _viewNames =
	{
		"UIWait", "UIInfo", "UIYesOrNo", "UIIntroduce",
		"UIPushProp", "UITimeOutProp", "UITimeUp", "UIShopDiamond", "UIActorInfo",
		"UIRefreshScore", "UISpoils", "UILevelUp", "UIRankUp",
	};

	void Awake()
	{
		base.Awake();
		foreach (var viewName in _viewNames)
		{
			RegisterViewBaseByPerfabPath(viewName, "Prefabs/UI/Game/" + viewName, Vector3.zero);
		}
	}

	public static NContainerGame Instance
	{
		get { return _instance as NContainerGame; }
	}

	// The item offered before the round is bought or turned down: its view goes and the round goes on.
	public void ButtonCancelUseProp()
	{
		RunView(EViewRunMode.EPRM_Back, "UIPushProp", null);
	}
}
