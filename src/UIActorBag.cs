using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The player's bag, from the slot response under "UIActorBag": the hero power and the equipped
/// cards in the open slots. A slot's tap opens UIActorEquip for it; NRequest.NetPlayerPackage2
/// updates the data afterwards and the bag shows it again when it comes back to the front.
/// </summary>
public class UIActorBag : NViewBase
{
	public UILabel powerLabel;
	public NActorCard[] slotCards;
	// An open slot with no card shows its "+".
	public GameObject[] slotAdds;

	public MtPlayerSlotResponse response;

	public override void OpenPanel()
	{
		base.OpenPanel();
		ShowBag();
	}

	public override void ReOpenPanel()
	{
		base.ReOpenPanel();
		ShowBag();
	}

	private void ShowBag()
	{
		response = NContainerLobby.Instance.CurrentViewData("UIActorBag") as MtPlayerSlotResponse;
		powerLabel.text = response.HeroPower.ToString();
		List<PlayerCard> equipped = new List<PlayerCard>();
		foreach (PlayerCard card in response.PlayerAnimalList)
		{
			if (card.IsEquip == 1)
			{
				equipped.Add(card);
			}
		}
		for (int i = 0; i < slotCards.Length; i++)
		{
			bool used = i < equipped.Count;
			slotCards[i].gameObject.SetActive(used);
			slotAdds[i].SetActive(!used && i < response.PlayerPackageCount);
			if (used)
			{
				slotCards[i].SetCard(equipped[i].Quality, equipped[i].ResouceName, equipped[i].ClassCard, (int)equipped[i].BossEffect, equipped[i].Level);
			}
		}
	}

	// The tapped slot's card or "+".
	void ButtonSlot(GameObject slot)
	{
		int index = System.Array.IndexOf(slotAdds, slot);
		for (int i = 0; i < slotCards.Length; i++)
		{
			if (slotCards[i].gameObject == slot)
			{
				index = i;
			}
		}
		if (index < 0 || index >= response.PlayerPackageCount)
		{
			return;
		}
		UIActorEquip equip = NContainerLobby.Instance.ViewByName("UIActorEquip") as UIActorEquip;
		equip.equip_index = index;
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorEquip", null);
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorBag", null);
	}
}
