using UnityEngine;

/// <summary>
/// Shows an actor on the sprite of its object: the body under the actor's resource name, the head
/// under the resource name plus "_head".
/// </summary>
[RequireComponent(typeof(UISprite))]
public class NUIActorSprite : MonoBehaviour
{
	public void SetActorByName(string resourceName)
	{
		GetComponent<UISprite>().spriteName = resourceName;
	}

	public void SetActorHeadByName(string resourceName)
	{
		GetComponent<UISprite>().spriteName = resourceName + "_head";
	}
}
