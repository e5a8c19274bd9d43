/// <summary>
/// Server list row: after the base refresh it casts param to NServerInfo and fills the index
/// followed by text 158, the server name, and the status text from NGlobal.
/// </summary>
public class NServerListItem : NListTreeItemBase
{
	public override void Refresh(object param, int index, ListTreeItemDelegate del, params object[] agrs)
	{
		base.Refresh(param, index, del, agrs);
		
		NServerInfo info = param as NServerInfo;
        
        indexLabel.text = info.index + NLanguageManager.TextByKeyAndValue(158);
		nameLabel.text =  info.gameservername;
		statusLabel.text = NGlobal.GetServerStatus(info.status);
        
	}
	void Start ()
	{
	
	}
	
	public UILabel indexLabel;
	public UILabel nameLabel;
	public UILabel statusLabel;
}
