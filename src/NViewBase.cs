using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every view a container stacks. The container sends OpenPanel, ClosePanel and
/// ReOpenPanel to the view's object by name; a view overrides the ones it needs.
/// </summary>
public class NViewBase : MonoBehaviour
{
	public virtual void OpenPanel()
	{
	}

	public virtual void ClosePanel()
	{
	}

	// Back onto a view that was overlaid: it stayed open, so it only comes to the front again.
	public virtual void ReOpenPanel()
	{
	}

	public virtual void EndOfFrame()
	{
	}

	/// <summary>
	/// Runs EndOfFrame once this frame has been drawn, when the view's widgets are laid out.
	/// </summary>
	protected void StartEndOfFrame()
	{
		StartCoroutine(WaitEndOfFrame());
	}

	IEnumerator WaitEndOfFrame()
	{
		yield return new WaitForEndOfFrame();
		EndOfFrame();
	}
}
