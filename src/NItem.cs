using UnityEngine;

/// <summary>
/// One item of an NContainerItems, as the view that owns the container sees it.
/// </summary>
public abstract class NItem : MonoBehaviour
{
	public abstract int ItemId { get; }

	public abstract bool isChecked { get; set; }

	public bool IsChecked
	{
		get
		{
			return isChecked;
		}
	}
}
