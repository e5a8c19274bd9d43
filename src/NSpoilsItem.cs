using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// One revealed spoil: an actor's head when a name is given, otherwise the material of the id.
/// </summary>
public class NSpoilsItem : MonoBehaviour
{
	public NUIActorSprite card;
	public UISprite material;

	public void SetData(string actorName, int id)
	{
		bool isCard = !string.IsNullOrEmpty(actorName);
		card.gameObject.SetActive(isCard);
		material.gameObject.SetActive(!isCard);
		if (isCard)
		{
			card.SetActorHeadByName(actorName);
			return;
		}
		MtMaterialItem item = NManagerResource.Instance.MaterialById(id);
		if (item != null)
		{
			material.spriteName = item.ResouceName;
		}
	}

	public void PlayAnimation()
	{
		gameObject.animation.Play("ShowSpoils");
	}
}
