/*
 * Drives the lobby's language list, the card evolution screens and the level map through
 * GameSession, opening views by name with NContainerLobby.RunView or with command strings passed
 * to Do, then clicking their items with SendMessage and reading labels, sprites and fields back.
 * Each test logs in a fresh session inside a using declaration, so the session is disposed when
 * the test ends. Sharing the Engine collection makes xUnit run these classes one after another
 * rather than in parallel. The evolution tests build their protobuf cards with Card and open the
 * fusion screen with OpenEvolution before a select or add view, whose picks they then read back
 * from that screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using com.norbelio.ilovemt.proto.client;

// The lobby's own views, run from the start against the server stand-in.
[Collection("Engine")]
public class LobbyViewTests
{
	/// <summary>
	/// Shortcut to the lobby singleton, read again on each use so it follows whichever session is
	/// current.
	/// </summary>
	static NContainerLobby Lobby { get { return NContainerLobby.Instance; } }

	[Fact]
	public void TheLanguageRowSwitchesTheLanguageAndKeyedTextsFollow()
	{
		using GameSession s = new GameSession().Login();
		// Opens the view through the session's command string, the same route a scripted step
		// takes, rather than calling RunView directly.
		s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UILanguage");
		UILanguage view = (UILanguage)Lobby.ViewByName("UILanguage");
		// The list holds two rows, English at index 0 and Chinese at index 1, and the asserts
		// below depend on that order.
		Assert.Equal(2, view.item_list.Count);
		NLanguageItem zh = view.item_list[1].GetComponent<NLanguageItem>();
		Assert.Equal("中文", zh.text.text);
		Assert.Equal("flag_zh", zh.flag.spriteName);
		UILabel english = view.item_list[0].GetComponent<NLanguageItem>().text;

		// The row's button sends its own object.
		zh.SendMessage("ButtonLanguage", zh.flag.gameObject);
		Assert.Equal("zh", NLanguageManager.Instance.Language);
		Assert.Equal("体力不足。", NLanguageManager.TextByKeyAndValue(104));
		Assert.Equal("流畅", NGlobal.GetServerStatus(1));
		// Blanking the English label first lets the final assert prove that the switch writes the
		// text back, rather than the label simply keeping its old value.
		english.text = "";
		view.item_list[0].GetComponent<NLanguageItem>().SendMessage("ButtonLanguage", english.gameObject);
		Assert.Equal("en", NLanguageManager.Instance.Language);
		Assert.Equal("Not enough hearts.", NLanguageManager.TextByKeyAndValue(104));
		// A label that knows its key is shown again in the new language.
		Assert.Equal("English", english.text);
	}

	/// <summary>
	/// Builds a card with fixed quality, exp 150, power 50, addtime 3 and the fire boss effect, so
	/// the asserts can predict the labels. Only id, level, max level, equip flag, backExp and
	/// expOffset vary, and by default a card is unequipped and gives 10 back with an offset of 5.
	/// </summary>
	static PlayerCard Card(int id, int level, int maxLevel, int equip = 0, int backExp = 10, int expOffset = 5)
	{
		return PlayerCard.CreateBuilder().SetId(id).SetLevel(level).SetMaxLevel(maxLevel).SetIsEquip(equip).SetQuality(1)
			.SetExp(150).SetPower(50).SetAddtime(3).SetBossEffect(BossEffectType.BET_Fire).SetResouceName("card" + id)
			.SetBackExp(backExp).SetExpOffset(expOffset).SetGoldCoefficient(0.5f).SetRmbCoefficient(0.01f).Build();
	}

	/// <summary>
	/// Opens the fusion screen and returns it. The later select and add views send their results
	/// into this instance, so it must be opened first.
	/// </summary>
	static UIActorEvolution OpenEvolution(GameSession s)
	{
		s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIActorEvolution");
		return GameSession.View<UIActorEvolution>("UIActorEvolution");
	}

	[Fact]
	public void EvolutionSelectListsCardsBelowMaxLevelAndThePickFillsTheFusionScreen()
	{
		using GameSession s = new GameSession().Login();
		UIActorEvolution evolution = OpenEvolution(s);
		Assert.False(evolution.actorcard.gameObject.activeSelf);
		// Card 1 is level 2 of 4, card 2 is already at its max level 4, and card 3 is level 1 of 3
		// and the only equipped one.
		var cards = MtPlayerCardResponse.CreateBuilder().AddPlayerAnimal(Card(1, 2, 4)).AddPlayerAnimal(Card(2, 4, 4)).AddPlayerAnimal(Card(3, 1, 3, 1)).Build();
		Lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIActorEvolutionSelect", new Dictionary<string, object> { { "MtPlayerCard", cards } });
		NSelectMonsterView list = ((UIActorEvolutionSelect)Lobby.ViewByName("UIActorEvolutionSelect")).selectMonsterView;
		// Card 2 is left out because its level equals its max level.
		Assert.Equal(new[] { 1, 3 }, list.listCardDatas.Select(d => d.card.Id));
		// Card 3, the equipped one, comes out already marked as selected.
		Assert.True(list.listCardDatas[1].isSelect);

		// Clicking the first row picks card 1, closes the list and fills the fusion screen with
		// it.
		list.items[0].SendMessage("OnClick");
		Assert.Equal("UIActorEvolution", s.Top);
		Assert.Equal(1, evolution.GetMainCardID());
		Assert.True(evolution.actorcard.gameObject.activeSelf);
		Assert.False(evolution.actoradd.activeSelf);
		Assert.Equal("2/4", evolution.levelFrom_label.GetComponent<UILabel>().text);
		Assert.Equal("Fire", evolution.power_label.GetComponent<UILabel>().text);
		Assert.Equal("3%", evolution.timeFrom_label.GetComponent<UILabel>().text);
		// Up to max level: the rank's total for level 4 less the card's experience.
		Assert.Equal("450", evolution.needexpLabel.text);
		Assert.True(evolution.monsteradds[0].activeSelf);
		Assert.True(evolution.fastFusion_btn.GetComponent<UIImageButton>().Enable);
	}

	[Fact]
	public void EvolutionAddPicksUpToSixSumsTheExperienceDimsTheRestAndOkPassesTheSumsBack()
	{
		using GameSession s = new GameSession().Login();
		UIActorEvolution evolution = OpenEvolution(s);
		// The main card's id and coefficients are set by hand, since no select view ran first.
		evolution.SetMainCardID(1);
		evolution.SetMainCardGoldCoefficient(0.5f);
		evolution.SetMainCardRMBCoefficient(0.01f);
		var cards = MtPlayerCardResponse.CreateBuilder().AddPlayerAnimal(Card(1, 2, 5)).AddPlayerAnimal(Card(2, 1, 5, 1));
		// Cards 10 to 17 are all level 3 of 5 and give back 100 - id, so card 10 gives the most
		// and the list order follows the ids.
		for (int id = 10; id < 18; id++)
			cards.AddPlayerAnimal(Card(id, 3, 5, 0, 100 - id, 5));
		Lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIActorEvolutionAdd", new Dictionary<string, object> { { "MtPlayerCardOrder", cards.Build() } });
		UIActorEvolutionAdd add = (UIActorEvolutionAdd)Lobby.ViewByName("UIActorEvolutionAdd");
		NSelectMonsterView list = add.selectMonsterView;
		// Neither the main card nor an equipped one; the most experience first.
		Assert.Equal(Enumerable.Range(10, 8), list.listCardDatas.Select(d => d.card.Id));

		// Seven clicks are made against a limit of six, so the seventh (card 16) must be refused.
		for (int i = 0; i < 7; i++)
			list.items[i].SendMessage("OnClick");
		// Each gives 100 - id plus 5 for each of its two levels above the first.
		int sum = Enumerable.Range(10, 6).Sum(id => 100 - id + 10);
		Assert.Equal(6, add.animalID_list.Count);
		Assert.Equal(sum.ToString(), add.exp_lable.text);
		Assert.False(list.listCardDatas[6].isSelect);
		// Once six are picked, the rows that are left are dimmed to alpha 0.2.
		Assert.Equal(0.2f, list.listCardDatas[7].iconAphla);
		// Clicking card 10 again removes it: 585 - 100 = 485, and the dimmed rows light up again.
		list.items[0].SendMessage("OnClick");
		sum -= 100;
		Assert.Equal(sum.ToString(), add.exp_lable.text);
		Assert.Equal(1f, list.listCardDatas[7].iconAphla);
		// A third click picks card 10 again, which brings the sum back to 585.
		list.items[0].SendMessage("OnClick");
		sum += 100;

		add.SendMessage("ButtonOk");
		Assert.Equal(sum, evolution.cardAllExp);
		// Cost is the sum times the coefficient, rounded up: 585 × 0.5 = 292.5 becomes 293, and
		// 585 × 0.01 = 5.85 becomes 6.
		Assert.Equal((int)Math.Ceiling(sum * 0.5), evolution.cost);
		Assert.Equal((int)Math.Ceiling(sum * 0.01), evolution.cost_rmb);
		Assert.Equal(sum.ToString(), evolution.exp_label.text);
		// The six picks fill material slots 0 to 5, and slot 6 stays hidden.
		Assert.True(evolution.materialcards[5].gameObject.activeSelf);
		Assert.False(evolution.materialcards[6].gameObject.activeSelf);
		Assert.Equal("UIActorEvolution", s.Top);
	}

	[Fact]
	public void TheLevelMapPlacesCardsByTypeAndProgress()
	{
		using GameSession s = new GameSession().Login();
		// Finish id 3 with stages 1 to 3 having 2, 1 and 0 stars. It is set before the map opens,
		// so the map is laid out from this progress.
		var role = MtPlayerInfo.CreateBuilder().SetPveFinishId(3);
		foreach (int id in new[] { 1, 2, 3 })
			role.AddPveItem(PveItem.CreateBuilder().SetId(id).SetStarCount(3 - id).Build());
		NManagerRole.Instance.UserInfo = role.Build();

		Lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		UIRushLevel map = (UIRushLevel)Lobby.ViewByName("UIRushLevel");
		// Only the first section: the second one's first level is not open.
		Assert.Single(map.mapRoot.GetComponentsInChildren<NRushLevelItem>());
		NRushLevelCardItem[] cards = map.mapRoot.GetComponentsInChildren<NRushLevelCardItem>();
		Assert.Equal(11, cards.Length);
		// Stage 1 is shown as done and stage 3 as the current one.
		NRushLevelCardItem done = map.levelcarditemDict[1], current = map.levelcarditemDict[3];
		Assert.Equal(new Vector3(-200, -380, 0), done.transform.localPosition);
		Assert.Equal("pve_guan01", done.levelbg.spriteName);
		Assert.Equal("1", done.levelIndexL.text);
		Assert.True(done.starObj.activeSelf);
		Assert.Equal("pve_guan02", current.levelbg.spriteName);
		// The finish marker is moved under the current stage's card.
		Assert.Same(current.transform, map.finishPar.transform.parent);
		// The fourth card in child order has its collider off, so it can't be tapped, and it shows
		// a different icon.
		Assert.False(cards[3].GetComponent<BoxCollider>().enabled);
		Assert.Equal("pve_shuo_icon", cards[3].levelIcon.spriteName);
		// Key 1001 is a card of another type, which gets a third background sprite.
		Assert.Equal("pve_guan03", map.levelcarditemDict[1001].levelbg.spriteName);
	}
}
