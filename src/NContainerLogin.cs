using UnityEngine;

/// <summary>
/// Container of the login scene.
/// </summary>
public class NContainerLogin : NViewContainerBase
{
	// Views run while the login scene is up; each prefab's last path part is the view's name.
	private static string[] _viewNames =
	{
		"UIWait", "UIInfo", "UIYesOrNo", "UIIntroduce",
		"UIAuthLogin", "UILoginOperation", "UIAnnouncement", "UISinaAuthorization",
	};

	void Awake()
	{
		base.Awake();
		foreach (var viewName in _viewNames)
		{
			RegisterViewBaseByPerfabPath(viewName, "Prefabs/UI/Login/" + viewName, Vector3.zero);
		}
	}

	public static NContainerLogin Instance
	{
		get { return _instance as NContainerLogin; }
	}
}
