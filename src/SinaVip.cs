using UnityEngine;

/// <summary>
/// The Sina mark beside a player: shown only for players with a Sina id.
/// </summary>
public class SinaVip : MonoBehaviour
{
	public void SetShowSinaVip(string socialId)
	{
		gameObject.SetActive(!string.IsNullOrEmpty(socialId));
	}
}
