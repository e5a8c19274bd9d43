/*
 * Base class for list rows: Refresh stores the row index and the list delegate, and ButtonMessage
 * reports that index through the delegate, doing nothing when none was given.
 */
using UnityEngine;

public class NListTreeItemBase : MonoBehaviour
{
    private ListTreeItemDelegate itemdelegate;
    protected int itemindex;

    public virtual void ButtonMessage()
    {
        if(itemdelegate != null)
        {
	        itemdelegate(itemindex);
        }
    }

    // 使用 Item 的一层创建 ItemData 好了
    public virtual void Refresh(object param, int index, ListTreeItemDelegate del, params object[] agrs)
    {
        itemindex = index;
        itemdelegate = del;
    }
}
