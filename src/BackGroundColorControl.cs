using UnityEngine;

/// <summary>
/// The dark background behind a banner: fades in on Show(true) and out on Show(false).
/// </summary>
public class BackGroundColorControl : MonoBehaviour
{
	public void Show(bool show)
	{
		TweenAlpha.Begin(gameObject, 0.3f, show ? 1f : 0f);
	}
}
