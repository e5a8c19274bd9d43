using UnityEngine;

/// <summary>
/// A row of star sprites; the first starnum of them are shown.
/// </summary>
public class NActorStarList : MonoBehaviour
{
	public UISprite[] stars;

	private int _starnum;

	public int starnum
	{
		get
		{
			return _starnum;
		}
		set
		{
			_starnum = value;
			for (int i = 0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(i < value);
			}
		}
	}
}
