/// <summary>
/// What a view holding shop items hears from them: an item was checked or unchecked, or an item
/// about to be paid for asks the view to make room.
/// </summary>
public interface IItem
{
	void SelectItem(NItem item);
	void ClearItem(NItem item);
}
