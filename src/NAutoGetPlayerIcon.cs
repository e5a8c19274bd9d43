using UnityEngine;

/// <summary>
/// Loads a player's avatar by social id into the texture of its object. The avatars are served
/// beside the RPC server, one address per id, so each id has its own cache entry.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class NAutoGetPlayerIcon : MonoBehaviour
{
	private string _socialId;

	/// <summary>
	/// An empty id loads nothing. A load that ends after another id was set is dropped.
	/// </summary>
	public void SetIconByID(string socialId)
	{
		_socialId = socialId;
		if (string.IsNullOrEmpty(socialId))
		{
			return;
		}
		string url = string.Format("http://{0}/avatar.png?id={1}", NManagerNet.Instance.HostAndPort, System.Uri.EscapeDataString(socialId));
		NManagerResource.Instance.Texture(url, delegate(Texture texture)
		{
			if (this != null && _socialId == socialId)
			{
				GetComponent<UITexture>().mainTexture = texture;
			}
		});
	}
}
