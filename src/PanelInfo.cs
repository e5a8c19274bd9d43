using UnityEngine;

/// <summary>
/// A view registered by prefab path: the prefab is loaded at once, the view is made on first use.
/// </summary>
public class PanelInfo
{
	public string panelname;
	public Vector3 panelpos;
	public string panelpath;
	public EViewAnchorSide side;
	public GameObject panelObj;
}
