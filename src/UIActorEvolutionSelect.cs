/*
 * Lists the player's cards that are below their MaxLevel so one can be picked as the main card in
 * the UIActorEvolution view. init adds these cards with click callbacks and disables that view's
 * fast-fusion button. ButtonClickItem resets the view, finds the clicked card in the response and
 * copies its stats into the view. It then computes the experience bar and the experience still
 * needed, clears any earlier material selection, re-enables the fast-fusion button and closes this
 * panel. Update keeps the page arrows and the page counter in step with the select view.
 */
using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class UIActorEvolutionSelect : NViewBase
{
	public NSelectMonsterView selectMonsterView;
	public UILabel pageShow ;
	public GameObject leftSprite;
	public GameObject rightSprite;
	
	private MtPlayerCardResponse response;
	private int count = 0;
	private UIActorEvolution fusionMonster;
	private List<GameObject> item_list = new List<GameObject>();
	
	public override void OpenPanel()
	{
		base.OpenPanel();

		fusionMonster = NContainerLobby.Instance.ViewByName("UIActorEvolution") as UIActorEvolution;
		response = NContainerLobby.Instance.CurrentViewData("MtPlayerCard") as MtPlayerCardResponse;

		
		init();
		NTeachManager.JudgeIntroduce(this.gameObject);
	}
	
	void init()
	{
		selectMonsterView.ClearMonsterData();
        // With no cards, nothing is listed and the fast-fusion button is left as it was.
        if (response.PlayerAnimalCount == 0)
        {
            return;
        }
		fusionMonster.fastFusion_btn.GetComponent<UIImageButton>().enabled = false;		
		for (int i = 0; i < response.PlayerAnimalCount; i++){
			// Cards already at MaxLevel are left out, so only cards that can still gain levels can
			// be picked.
			if (response.GetPlayerAnimal(i).Level < response.GetPlayerAnimal(i).MaxLevel)
			{    
				
				PlayerCard card = response.GetPlayerAnimal(i);
				// IsEquip goes in the first argument, the slot that UIActorEvolutionAdd uses for
				// its selected flag.
				this.selectMonsterView.AddMonster(card.IsEquip, card, delegate() {
					// card is declared inside the loop, so each callback captures its own card's
					// Id.
					ButtonClickItem(card.Id);
				});
			}
		}
		selectMonsterView.UpdateItems();
	}
	
	#region event
	/// <summary>
	/// 选中一个目标物种,准备进一步的确认操作
	/// </summary>
	public void ButtonClickItem(int id)
	{
		NManagerAudio.EasyPlay("lb_a1");
		fusionMonster.ResetAllItem();
		fusionMonster.ResetInfo();
		// The add slots and their backgrounds are turned back on after the reset.
		for (int i = 0; i < fusionMonster.monsteradds.Length; i++){
			fusionMonster.monsteradds[i].SetActive(true);
		}
		for(int i=0;i<fusionMonster.adds_bg.Length;i++){
			fusionMonster.adds_bg[i].SetActive(true);
		}
		// A linear search by Id; the break stops the loop at the first match.
		for(int j=0;j< response.PlayerAnimalCount;j++)
		{
			if (id == response.GetPlayerAnimal(j).Id)
			{
				fusionMonster.animalRank = NManagerResource.Instance.AnimalRankByQuality(response.GetPlayerAnimal(j).Quality);
				fusionMonster.SetMainCardLevel(response.GetPlayerAnimal(j).Level);
				fusionMonster.SetMainCardPower(response.GetPlayerAnimal(j).Power);
				fusionMonster.SetTimeAdd(response.GetPlayerAnimal(j).Addtime);
				fusionMonster.SetMainCardBossEffect(response.GetPlayerAnimal(j).BossEffect);
				fusionMonster.SetMainCardExp(response.GetPlayerAnimal(j).Exp);
				fusionMonster.SetMainCardID(response.GetPlayerAnimal(j).Id);
				fusionMonster.SetMainCardQuality(response.GetPlayerAnimal(j).Quality);
				fusionMonster.SetMainCardPowerOffset(response.GetPlayerAnimal(j).PowerOffset);
				fusionMonster.SetMainCardMaxLevel(response.GetPlayerAnimal(j).MaxLevel);
				fusionMonster.SetMainCardResourceName(response.GetPlayerAnimal(j).ResouceName);
				fusionMonster.SetMainCardGoldCoefficient(response.GetPlayerAnimal(j).GoldCoefficient);
				fusionMonster.SetMainCardRMBCoefficient(response.GetPlayerAnimal(j).RmbCoefficient);
				
				PlayerCard item = response.GetPlayerAnimal(j);
				NActorCard icon = fusionMonster.actorcard;
				icon.gameObject.SetActive(true);
				icon.SetCard(item.Quality, item.ResouceName, item.ClassCard, (int)item.BossEffect, item.Level);
				fusionMonster.actoradd.SetActive(false);

				
				MtCardRankDetail animalRank = fusionMonster.animalRank;
				int maxLevel = response.GetPlayerAnimal(j).MaxLevel;
				int nowLevel = response.GetPlayerAnimal(j).Level;
				
				int sliderCurAllExp = 0;
				int sliderCurOldExp = 0;

				// With MaxLevel below 2, the index MaxLevel - 2 would be negative, so the
				// max-level experience is set to 0.
				if (maxLevel - 2 < 0)
				{
					fusionMonster.SetMainCardMaxLevelExp(0);
				}
				else
				{
					fusionMonster.SetMainCardMaxLevelExp(animalRank.GetItem(maxLevel - 2).Exp);
				}

				// The bar shows progress within the current level. For example, at level 3 with
				// rank Exp values 100, 250 and 450 and a card Exp of 300, the range is 450 - 250 =
				// 200 and the progress is 300 - 250 = 50, which gives 0.25. At level 1 the range
				// runs from 0 to entry 0.
				if (nowLevel > 1)
				{
					sliderCurAllExp = animalRank.GetItem(nowLevel - 1).Exp - animalRank.GetItem(nowLevel - 2).Exp;
					sliderCurOldExp = response.GetPlayerAnimal(j).Exp - animalRank.GetItem(nowLevel - 2).Exp;
				}
				else
				{
					sliderCurAllExp = animalRank.GetItem(0).Exp;
					sliderCurOldExp = response.GetPlayerAnimal(j).Exp;
				}

				fusionMonster.level_label.SetActive(true);
				if (response.GetPlayerAnimal(j).Level < maxLevel)
				{
					fusionMonster.levelFrom_label.GetComponent<UILabel>().color = new Color(255, 255, 255);
				}
				else
				{
					fusionMonster.levelFrom_label.GetComponent<UILabel>().color = new Color(0, 255, 0);
				}
				fusionMonster.levelFrom_label.GetComponent<UILabel>().text = response.GetPlayerAnimal(j).Level.ToString() + "/" + maxLevel.ToString();

				fusionMonster.power_label.SetActive(true);
				fusionMonster.powerFrom_label.GetComponent<UILabel>().text = response.GetPlayerAnimal(j).Power.ToString();
				// Maps each boss effect to the number passed to NLanguageManager as the text key.
				// An effect missing from this table would make the indexer throw
				// KeyNotFoundException.
				Dictionary<BossEffectType, int> bossType = new Dictionary<BossEffectType, int>(){
					{BossEffectType.BET_Fire,329},
					{BossEffectType.BET_Wood,330},
					{BossEffectType.BET_Water,331}
				};
				
				fusionMonster.power_label.GetComponent<UILabel>().text = NLanguageManager.TextByKeyAndValue(bossType[response.GetPlayerAnimal(j).BossEffect]);
				
				fusionMonster.time_label.SetActive(true);
				fusionMonster.timeFrom_label.GetComponent<UILabel>().text = response.GetPlayerAnimal(j).Addtime.ToString()+"%";
				// The experience still needed is rank entry MaxLevel - 2 minus the current Exp,
				// clamped at 0; for example, 450 - 300 gives 150.
				int needexp = animalRank.GetItem(response.GetPlayerAnimal(j).MaxLevel - 2).Exp;
				needexp -= response.GetPlayerAnimal(j).Exp;
				needexp = needexp < 0 ? 0 : needexp;
				fusionMonster.needexpLabel.text = needexp.ToString();
				fusionMonster.needExp = needexp;
				fusionMonster.exp_slider.GetComponent<NBar>().fowardValue = (float)sliderCurOldExp / (float)sliderCurAllExp;
				
				break;
			}
		}
		
		fusionMonster.exp_slider.GetComponent<NBar>().fowardBar.SetActive(true);
		fusionMonster.exp_slider.GetComponent<NBar>().fowardBarBackGround.SetActive(true);
		fusionMonster.exp_slider.GetComponent<NBar>().backBar.SetActive(false);
		
		// Clears the earlier material selection so that costs and experience from another main
		// card are not carried over.
		fusionMonster.animalID.Clear();
		fusionMonster.monsterTempList.Clear();
		fusionMonster.cost=0;
		fusionMonster.cardAllExp = 0;
		fusionMonster.power = 0;
		fusionMonster.fastFusion_btn.GetComponent<UIImageButton>().enabled = true;
		fusionMonster.fastFusion_btn.GetComponent<UIImageButton>().Enable = true;
		ButtonClosePanel();
	}

	void ButtonClosePanel()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back , "UIActorEvolutionSelect" ,null);
	}
	#endregion
	#region 翻页
	/// <summary>
	/// Only acts before the last page, and calls the select view's EventMoveLeftItem to move.
	/// </summary>
	void ButtonMoveRightItem()
	{
		if (selectMonsterView.pageIndex < selectMonsterView.maxPageIndex) {
           this.selectMonsterView.EventMoveLeftItem();
		}
	}
	
	/// <summary>
	/// Only acts after page 1, and calls EventMoveRightItem to move.
	/// </summary>
	void ButtonMoveLeftItem()
	{
		if (selectMonsterView.pageIndex > 1) {
			this.selectMonsterView.EventMoveRightItem();
		}
	}
	#endregion
	/// <summary>
	/// Runs every frame to update the arrows and the "page / max" counter.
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
