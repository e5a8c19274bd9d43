using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Picks the card for one slot of the bag (equip_index, zero-based) from the bag's cards that are
/// not equipped; a tap equips it (NRequest.NetEquipAnimal).
/// </summary>
public class UIActorEquip : NViewBase
{
	public NSelectMonsterView selectMonsterView;

	public int equip_index;

	public override void OpenPanel()
	{
		base.OpenPanel();
		UIActorBag bag = NContainerLobby.Instance.ViewByName("UIActorBag") as UIActorBag;
		selectMonsterView.ClearMonsterData();
		foreach (PlayerCard card in bag.response.PlayerAnimalList)
		{
			if (card.IsEquip != 1)
			{
				int id = card.Id;
				selectMonsterView.AddMonster(0, card, delegate()
				{
					NRequest.NetEquipAnimal(id);
				});
			}
		}
		selectMonsterView.UpdateItems();
	}

	// As in UIActorEvolutionSelect: moving the cards left shows the next page.
	void ButtonMoveRightItem()
	{
		selectMonsterView.EventMoveLeftItem();
	}

	void ButtonMoveLeftItem()
	{
		selectMonsterView.EventMoveRightItem();
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorEquip", null);
	}
}
