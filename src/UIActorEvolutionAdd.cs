/*
 * Lets the player pick up to six material cards to feed into the card being evolved in the
 * UIActorEvolution view. OpenPanel either starts a fresh selection or restores the IDs, costs and
 * experience that view already holds. init then sorts the player's cards, drops equipped cards and
 * the main card, and registers each remaining card with the select view along with a click
 * callback. ClickItem toggles a card and keeps the running experience and the evolution view's
 * temporary card list in step. ButtonOk writes the selection and the computed gold and RMB costs
 * back to UIActorEvolution.
 */
using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;
using System;

/// <summary>
/// Plain holder for four values that only its constructor sets.
/// </summary>
public class MonsterInfo
{
	public string resouceName;
	public string quality;
	public string  level;
	public int id;
	
	public MonsterInfo(string _resouceName , string _quality ,string _level,int _id){
		resouceName = _resouceName;
		quality = _quality;
		level = _level;
		id = _id;
	}
}

public class UIActorEvolutionAdd : NViewBase
{
	public NSelectMonsterView selectMonsterView;
	public UILabel pageShow ;
	public GameObject leftSprite;
	public GameObject rightSprite;
	public UILabel exp_lable;
	
	private MtPlayerCardResponse response;
	[HideInInspector]
	public int _exp = 0;
	[HideInInspector]
	public List<int> animalID_list = new List<int>();
	[HideInInspector]
	public int _cost = 0;
	[HideInInspector]
	public int _costRmb = 0;
	[HideInInspector]
	public bool is_clickOK = false;
	
	private UIActorEvolution fusionMonster;
	private List<PlayerCard> _sortedCards = new List<PlayerCard>();
	
	public override void OpenPanel()
	{
		base.OpenPanel();
		
		fusionMonster = NContainerLobby.Instance.ViewByName("UIActorEvolution") as UIActorEvolution;
		response = NContainerLobby.Instance.CurrentViewData("MtPlayerCardOrder") as MtPlayerCardResponse;
		
		// When the evolution view's is_ClickOk flag is set, the previous selection is discarded.
		// Otherwise the totals from the last confirmed selection are reused.
		is_clickOK = fusionMonster.is_ClickOk;
		if(is_clickOK)
		{
			fusionMonster.monsterTempList.Clear();
			animalID_list.Clear();
			_cost = 0;
			_costRmb = 0;
			_exp = 0;
		}else
		{
			_cost = fusionMonster.cost;
			_costRmb = fusionMonster.cost_rmb;
			_exp = fusionMonster.cardAllExp;
			// animalID_list now refers to the same list object as fusionMonster.animalID, so later
			// Add and Remove calls in ClickItem change that list as well.
			animalID_list = fusionMonster.animalID;
		}
		exp_lable.text = _exp.ToString();
		init();
		NTeachManager.JudgeIntroduce(this.gameObject);
	}
	
	/// <summary>
	/// Puts cards with AnimalType2 equal to 2 first, then sorts by BackExp, Quality and ClassCard,
	/// highest first, and finally by Id, lowest first. For example, if a1 has BackExp 50 and a2 has
	/// 80, it returns 80 - 50 = 30, so the 80 card sorts ahead.
	/// </summary>
	private static int GetPlayerAnimalComparer(PlayerCard a1, PlayerCard a2)
	{
			if (a1.AnimalType2.Equals(2)) {
				if (!a2.AnimalType2.Equals(2)) {
					return -1;
				}
			}
			if (!a1.AnimalType2.Equals(2)) {
				if (a2.AnimalType2.Equals(2)) {
					return 1;
				}
			}
			if (!a1.BackExp.Equals(a2.BackExp)) {
				return a2.BackExp - a1.BackExp;
			}
			if (!a1.Quality.Equals(a2.Quality)) {
				return a2.Quality - a1.Quality;
			}
			if (!a1.ClassCard.Equals(a2.ClassCard)) {
				return a2.ClassCard - a1.ClassCard;
			}
			if (!a1.Id.Equals(a2.Id)) {
				return a1.Id - a2.Id;
			}
			return 0; 
	}
	
	void init()
	{
		selectMonsterView.ClearMonsterData();
		List<PlayerCard> materials = new List<PlayerCard>();
		_sortedCards.Clear();
		for(int i=0;i<response.PlayerAnimalCount;i++)
		{
			_sortedCards.Add(response.GetPlayerAnimal(i));
		}
		_sortedCards.Sort(GetPlayerAnimalComparer);
		
		for(int j =0;j<_sortedCards.Count;j++)
		{
			// Equipped cards and the card currently being evolved are not offered as material.
			if(_sortedCards[j].IsEquip!=1 && _sortedCards[j].Id!=fusionMonster.GetMainCardID())
			{
				materials.Add(_sortedCards[j]);	
			}
		}
		
		// Each callback reads listCardDatas at the same index k it was given, so the order of
		// these AddMonster calls must match the order of the list entries.
		for (int k = 0; k < materials.Count; k++) {
			
			SetSelectMonsterItem(materials[k],k);
		}
		// Once six cards are selected, every unselected icon is drawn at alpha 0.2. Below six, all
		// icons are drawn at full alpha.
		if (animalID_list.Count < 6)
		{
			for (int k = 0; k < selectMonsterView.listCardDatas.Count; k++) {
				SetIconAlpha(k,1);
			}
		} else {
			for (int k = 0; k < selectMonsterView.listCardDatas.Count; k++) {
				if(!selectMonsterView.listCardDatas[k].isSelect)
				SetIconAlpha(k,0.2f);
			}
		}
		
		
		selectMonsterView.UpdateItems();
	}
	
	void SetSelectMonsterItem(PlayerCard card,int index) 
	{
		int isSelect = 0;
		// With an empty list, isSelect stays 0 and Contains is not checked.
		if(animalID_list.Count!=0)
		if(animalID_list.Contains(card.Id))
		{
			isSelect = 1;
		}else
		{
			isSelect = 0;
		}
		
		// The callback looks up listCardDatas[index] when the card is clicked, rather than
		// capturing the data object when it is created.
		this.selectMonsterView.AddMonster(isSelect,card,delegate() {
			SelectItemData data = selectMonsterView.listCardDatas[index];
			ClickItem(data ,card);
		});
	}
	
	void ClickItem(SelectItemData data, PlayerCard card)
	{
		NManagerAudio.EasyPlay("lb_a1");
		// At the six-card limit only deselection works; a click on an unselected card is ignored
		// after the sound plays.
		if (animalID_list.Count >= 6 && !data.isSelect) {
			return;
        }
		
		data.isSelect = !data.isSelect;
		if (data.isSelect)
		{
			animalID_list.Add(card.Id);
			// On deselection the same CaculateFusionExp result is subtracted, so _exp stays equal
			// to the sum over the current selection.
			_exp += fusionMonster.CaculateFusionExp(card.BackExp, card.ExpOffset, card.Level);
			exp_lable.text = _exp.ToString();
			fusionMonster.monsterTempList.Add(card);
			
		} else
		{
			animalID_list.Remove(card.Id);
			_exp -= fusionMonster.CaculateFusionExp(card.BackExp, card.ExpOffset, card.Level);
			exp_lable.text = _exp.ToString();
			// Removes entries whose Id matches this card from the shared temporary list, then
			// Remove also drops the card by reference.
			for(int i =0 ;i < fusionMonster.monsterTempList.Count;i++)
			{
				if(fusionMonster.monsterTempList[i].Id==card.Id)fusionMonster.monsterTempList.RemoveAt(i);
			}
			fusionMonster.monsterTempList.Remove(card);
		}
		if (animalID_list.Count < 6)
		{
			for (int k = 0; k < selectMonsterView.listCardDatas.Count; k++) {
				SetIconAlpha(k,1);
			}
		} else {
			for (int k = 0; k < selectMonsterView.listCardDatas.Count; k++) {
				if(!selectMonsterView.listCardDatas[k].isSelect)
				SetIconAlpha(k,0.2f);
			}
		}
		
		selectMonsterView.UpdateItems();
		
	}
	
	void SetIconAlpha(int index , float alpha)
	{
		selectMonsterView.listCardDatas[index].iconAphla = alpha;
	}
	#region event
	/// <summary>
	/// Sets is_ClickOk so that the next OpenPanel starts with an empty selection, and clears the
	/// evolution view before going back.
	/// </summary>
	void ButtonReturn()
	{
		fusionMonster.is_ClickOk = true;
		fusionMonster.ResetAllItem();
		fusionMonster.ResetInfo();
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
	}
	
	/// <summary>
	/// Recomputes the costs from the final _exp using the main card's gold and RMB coefficients
	/// before FastAddCard runs.
	/// </summary>
	void ButtonOk()
	{
		fusionMonster.animalID = animalID_list;
		fusionMonster.cost = fusionMonster.CaculateFusionGold(_exp,fusionMonster.GetMainCardGoldCoefficient());
		fusionMonster.cost_rmb = fusionMonster.CaculateFusionRMB(_exp,fusionMonster.GetMainCardRMBCoefficient());
		fusionMonster.cardAllExp = _exp;
		fusionMonster.FastAddCard(true);
	}
	#endregion

	/// <summary>
	/// Runs every frame. Shows the left arrow only after page 1 and the right arrow only before the
	/// last page, and writes a counter such as "2 / 5".
	/// </summary>
	void Update()
	{
		if (selectMonsterView.pageIndex <= 1) {
			leftSprite.gameObject.SetActive(false);
		} else {
			leftSprite.gameObject.SetActive(true);
		}
		if (selectMonsterView.pageIndex < selectMonsterView.maxPageIndex) {
			rightSprite.gameObject.SetActive(true);
		} else {
			rightSprite.gameObject.SetActive(false);
		}
		pageShow.text = selectMonsterView.pageIndex.ToString() + " / " + selectMonsterView.maxPageIndex.ToString();
	}
}
