using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using com.norbelio.ilovemt.proto.client;

// The active code, the daily check-in, game ready, the in-game buys and the screens around a level,
// run from the start against the server stand-in.
[Collection("Engine")]
public class GameRequestTests
{
	/// <summary>
	/// Reads the UILabel text of a view field held as a GameObject, as price_label, level and the
	/// level-up numbers are.
	/// </summary>
	static string Label(GameObject go) { return go.GetComponent<UILabel>().text; }

	// From the item picker in the lobby, through the loading scene, to the game scene.
	static void StartGame(GameSession s)
	{
		// Rpc returns once the MtGameReady reply is handled, and that reply starts the loading
		// scene; the game scene comes later. The Until therefore waits for both the scene name and
		// the game container before any caller touches NContainerGame.Instance.
		s.Rpc("MtGameReady", "send UIPlayerInfo ButtonItems", "send UIShopItem ButtonStart");
		s.Until(() => Host.CurrentScene == "SceneGame" && NContainerGame.Instance != null);
	}

	[Fact]
	public void TheActiveCodeIsCheckedHereThenEachStatusShowsItsText()
	{
		// Each row pairs a fixture set with the message its reply must show. Row 0's null set
		// answers that the code does not exist.
		string[,] outcomes =
		{
			{ null, "This code does not exist." },
			{ "code-ok", "Code accepted! Check your mail." },
			{ "code-used", "This code was already used." },
			{ "code-expired", "This code has expired." },
			{ "code-kind-used", "You already used a code of this kind." },
			{ "code-unknown-status", "The code could not be used." },
			{ "code-inactive", "This code is not active yet." },
		};
		// A fresh session per row, so one row's reply and log lines can't mix with another's.
		for (int i = 0; i < outcomes.GetLength(0); i++)
		{
			using (GameSession s = new GameSession(outcomes[i, 0]).Login())
			{
				s.Do("send UIPlayerInfo ButtonCode");
				// The local checks send nothing and don't depend on the fixture set, so they run
				// only in the first session.
				if (i == 0)
				{
					// Empty, the wrong length and Chinese characters are turned down before anything is sent.
					s.Do("send UIChangeCode OnEnterCode");
					Assert.Equal("Please enter a code.", s.Info());
					s.Do("send UIInfo ButtonOk", "type playerSignature ABC123", "send UIChangeCode OnEnterCode");
					Assert.Equal("Codes have 8 characters.", s.Info());
					s.Do("send UIInfo ButtonOk", "type playerSignature 兑换码AB12C", "send UIChangeCode OnEnterCode");
					Assert.Equal("Codes use letters and digits only.", s.Info());
					// Three refusals and no MtActiveCode line in the server log show that the
					// checks happen on the client.
					Assert.Empty(s.Rpcs("MtActiveCode"));
					s.Do("send UIInfo ButtonOk");
				}
				// Eight letters and digits pass every local check, so this time the request goes
				// out with the code as typed.
				s.Do("type playerSignature ABCD1234");
				s.Rpc("MtActiveCode", "send UIChangeCode OnEnterCode");
				Assert.Contains("{ activeCode: \"ABCD1234\" }", s.Rpcs("MtActiveCode")[0]);
				Assert.Equal(outcomes[i, 1], s.Info());
				// After the reply, the input field is emptied, whatever the status was, the
				// accepted one included.
				Assert.Equal("", GameSession.View<UIChangeCode>("UIChangeCode").playerSignature.label.text);
				// Row 1 is the accepted code. Its OK sends MtShowMail, so Rpc waits for that reply
				// before the mail screen is checked.
				if (i == 1)
				{
					// Accepted: OK opens the mail.
					s.Rpc("MtShowMail", "send UIInfo ButtonOk");
					Assert.Equal("UIMail", s.Top);
				}
			}
		}
	}

	[Fact]
	public void TheCheckInMarksTheFirstOpenDayAndTheGiftScreenShowsItsAward()
	{
		using (GameSession s = new GameSession("check-in-day3").Login("UICheckGift")) // offered on reaching the lobby
		{
			// Among the first four days only index 2 carries the mark, while index 0 shows as
			// already taken.
			ItemDay[] days = GameSession.View<UICheckGift>("UICheckGift").ListDayInfo;
			Assert.True(days[0].label_checked.activeSelf);
			// The third day's award reads x1000, matching the Gold x1000 that the gift screen
			// reports below.
			Assert.Equal("x1000", days[2].accessorys.num.text);
			Assert.Equal(new[] { false, false, true, false }, days.Take(4).Select(d => d.check_sprite.activeSelf));
			// Day 4's card shows its head, class and attack.
			Assert.True(days[3].accessorys.cardattack.gameObject.activeSelf);
			Assert.Equal("attack2", days[3].accessorys.cardattack.spriteName);

			// BtnGetGift sends MtRegister. The award moves gold from 3000 to 4000, while the 50
			// diamonds stay as they were.
			s.Rpc("MtRegister", "send UICheckGift BtnGetGift");
			Assert.Equal("UIGetGiftOK", s.Top);
			Assert.Equal("You received Gold x1000!", GameSession.View<UiGetGiftOk>("UIGetGiftOK").labelTips.text);
			Assert.Equal(4000, NManagerRole.Instance.UserInfo.Gold);
			Assert.Equal(50, NManagerRole.Instance.UserInfo.Rmb);
			// Closing the gift screen clears IsCheckGift, and no second MtRegister goes out.
			s.Do("send UIGetGiftOK BtnCloseGetGiftOK");
			Assert.Equal("UIIntroduce", s.Top); // the new guest's first tutorial step, shown under it
			Assert.False(NManagerRole.Instance.IsCheckGift);
			Assert.Single(s.Rpcs("MtRegister"));
		}
		// Every day already taken: each shows as taken and none is marked.
		using (GameSession s = new GameSession("check-in-all-taken").Login("UICheckGift"))
		{
			ItemDay[] days = GameSession.View<UICheckGift>("UICheckGift").ListDayInfo;
			// With no day left to take, all four show as taken and unmarked. Threw confirms that
			// building the list raised no exception in game code.
			Assert.All(days.Take(4), d => Assert.True(d.label_checked.activeSelf && !d.check_sprite.activeSelf));
			Assert.False(s.Threw);
		}
	}

	[Fact]
	public void GameReadyOffersTheHeartShopWithoutHeartsElseGoesToTheGameWithTheStartResponse()
	{
		// The no-hearts set makes Start refuse on the client. The message's OK opens the diamond
		// shop over a few frames, and MtGameReady never reaches the server.
		using (GameSession s = new GameSession("no-hearts").Login())
		{
			s.Do("send UIPlayerInfo ButtonItems", "send UIShopItem ButtonStart");
			Assert.Equal("Not enough hearts.", s.Info());
			s.Do("send UIInfo ButtonOk");
			s.Until(() => s.Top == "UIShopDiamond");
			Assert.Empty(s.Rpcs("MtGameReady"));
		}
		using (GameSession s = new GameSession().Login())
		{
			StartGame(s);
			// From the item shop with nothing checked, the request carries infinite mode with
			// level 0 and pk user 0.
			Assert.Contains("{ gameMode: GM_INFINITE levelId: 0 pkUserId: 0 }", s.Rpcs("MtGameReady")[0]);
			// The reply runs the loading scene, which runs the game scene with the data nested for it.
			Dictionary<string, object> data = NManagerScene.Instance.CurrentSceneData();
			// The game scene's data holds the scene name and, under StartGameResponse, the reply
			// itself. That reply's single buff item is BT_TIMEPROP.
			Assert.Equal("SceneGame", data["sceneName"]);
			Assert.Equal(BuffType.BT_TIMEPROP, ((MtGameReadyResponse)data["StartGameResponse"]).BuffItemList.Single());
		}
	}

	[Fact]
	public void ALevelCardShowsItsLevelAndItsStartPlaysThatLevel()
	{
		using (GameSession s = new GameSession().Login())
		{
			// The first level card's start opens UILevelInfo for level 1, titled 1-1, and sets the
			// shared background name in NGlobal.
			s.Do("send NRushLevelCardItem(Clone)#1 StartGameLevel");
			UILevelInfo info = GameSession.View<UILevelInfo>("UILevelInfo");
			Assert.Equal("1-1", info._labelTitle.text);
			Assert.Equal("level_bg01", NGlobal.levelbg);
			Assert.Equal("monster_02_head", info._materials[0]._accessory.cardhead.GetComponent<UISprite>().spriteName);
			Assert.Equal("material_01", info._materials[1]._accessory.materail.spriteName);
			// Only two materials are filled here, so the third slot is disabled.
			Assert.False(info._materials[2].Enable);
			// This Start sends the card's level in by-level mode, where the item shop sent
			// infinite mode with level 0. NGlobal keeps the level id for the game.
			s.Rpc("MtGameReady", "send UILevelInfo ButtonStart");
			s.Until(() => Host.CurrentScene == "SceneGame" && NContainerGame.Instance != null);
			Assert.Contains("{ gameMode: GM_PLAYBYLEVEL levelId: 1 pkUserId: 0 }", s.Rpcs("MtGameReady")[0]);
			Assert.Equal(1, NGlobal.pvelevelId);
		}
	}

	[Fact]
	public void ItemShopRefusesWhatGoldCannotPayReselectsTheLastItemsAndStartSendsTheCheckedIds()
	{
		using (GameSession s = new GameSession("item-shop").Login())
		{
			s.Do("send UIPlayerInfo ButtonItems");
			Assert.StartsWith("Tip: ", GameSession.View<UIShopItem>("UIShopItem")._labelMtWord.text);
			// The clicks come only after the third item has its ShopItem, that is, once the shop
			// list has arrived.
			s.Until(() => Host.Find("Item3").GetComponent<NPropItem>().ShopItem != null);
			s.Do("send Item1 OnClick", "send Item2 OnClick");
			// Item 1 is checked and its price taken from the gold at once, 3000 to 2900. Item 2
			// can't be paid from what is left, so its click shows the message and it stays
			// unchecked.
			Assert.Equal("Not enough gold. Buy some?", s.Info());
			Assert.False(Host.Find("Item2").GetComponent<NPropItem>().IsChecked);
			Assert.Equal(2900, NManagerRole.Instance.UserInfo.Gold);
			// Leaving gives the gold back; coming again checks item 1 as soon as the shop list is there.
			s.Do("call NContainerLobby.Instance.RunView EPRM_Back", "call NContainerLobby.Instance.RunView EPRM_Back");
			Assert.Equal(3000, NManagerRole.Instance.UserInfo.Gold);
			s.Do("send UIPlayerInfo ButtonItems");
			// Reopening restores the last selection by checking item 1 once its shop item is
			// there, which takes the 100 gold again.
			s.Until(() => Host.Find("Item1").GetComponent<NPropItem>().IsChecked);
			s.Do("send Item3 OnClick");
			s.Rpc("MtGameReady", "send UIShopItem ButtonStart");
			// Both checked ids go out as repeated itemId fields. After the reply, gold reads 2900.
			Assert.Contains("{ gameMode: GM_INFINITE levelId: 0 pkUserId: 0 itemId: 1 itemId: 3 }", s.Rpcs("MtGameReady")[0]);
			Assert.Equal(2900, NManagerRole.Instance.UserInfo.Gold);
		}
	}

	[Fact]
	public void ActorLevelUpShowsTheMonsterAndItsLevelThenGoesBack()
	{
		using (GameSession s = new GameSession().Login())
		{
			// RunView opens the view over the lobby with the text after its name as parameters:
			// key=value pairs split by semicolons, here the monster sprite and the level text.
			s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIActorLevelUp MonsterLevelUpName=monster_01;kMonsterLevelUpLevel=LV6");
			UIActorLevelUp view = GameSession.View<UIActorLevelUp>("UIActorLevelUp");
			Assert.Equal("monster_01", view.icon.GetComponent<UISprite>().spriteName);
			Assert.Equal("LV6", Label(view.level));
			// After 5.1 s of frames the view has gone without a tap, and the map is on top again.
			Host.Run(5.1f);
			Assert.Equal("UIRushLevel", s.Top);
		}
	}

	[Fact]
	public void TheInGameOffersBuyTheirItemWithDiamonds()
	{
		using (GameSession s = new GameSession().Login())
		{
			StartGame(s);
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UIPushProp");
			UIPushProp push = GameSession.View<UIPushProp>("UIPushProp");
			// The push offer sells item 1, shown with the time icon, for 30 diamonds.
			Assert.Equal("30", Label(push.price_label));
			Assert.Equal("item_time", push.actor_icon.GetComponent<UISprite>().spriteName);
			// Buying closes the offer and appends BT_INGAME_TIME to the buff list of the start
			// reply kept in the scene data, after its BT_TIMEPROP.
			s.Rpc("MtBuyIngameItem", "send UIPushProp ButtonBuyJewel");
			Assert.Contains("{ itemId: 1 }", s.Rpcs("MtBuyIngameItem")[0]);
			Assert.NotEqual("UIPushProp", s.Top);
			Assert.Equal(40, NManagerRole.Instance.UserInfo.Rmb);
			MtGameReadyResponse start = (MtGameReadyResponse)NManagerScene.Instance.CurrentSceneData()["StartGameResponse"];
			Assert.Equal(new[] { BuffType.BT_TIMEPROP, BuffType.BT_INGAME_TIME }, start.BuffItemList);

			// The time-out offer is on sale: its buff goes to the running level.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UITimeOutProp");
			// The time-out offer shows item 2 at 8 diamonds, with its sale mark on.
			UITimeOutProp timeOut = GameSession.View<UITimeOutProp>("UITimeOutProp");
			Assert.Equal("8", Label(timeOut.price_label));
			Assert.True(timeOut.sale.activeSelf);
			s.Rpc("MtBuyIngameItem", "send UITimeOutProp ButtonBuyJewel");
			Assert.Contains("{ itemId: 2 }", s.Rpcs("MtBuyIngameItem")[1]);
			Assert.NotEqual("UITimeOutProp", s.Top);
			// For this offer, the bought buff is set on the running level instead of on the start
			// reply.
			Assert.Equal(BuffType.BT_INGAME_TIME, NLevel.Instance.Buff);

			// Closing the offer without buying moves the level into its bonus state.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UITimeOutProp", "send UITimeOutProp ButtonClosePanel");
			Assert.Equal(GameState.GST_BONUSSTATE, NLevel.Instance.State);

			// Too few diamonds: the diamond shop is offered and nothing is sent.
			NManagerRole.SetRmb(5);
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UITimeOutProp", "send UITimeOutProp ButtonBuyJewel");
			Assert.Equal("Not enough diamonds. Buy some?", s.Info());
			Assert.Equal(2, s.Rpcs("MtBuyIngameItem").Count);
		}
	}

	[Fact]
	public void TheLobbyScreensShowTheirDataAndTheirButtonsLeadOn()
	{
		using (GameSession s = new GameSession("pve-friends").Login())
		{
			// The announcement on the way in: a web view of its page, closed with the screen.
			List<AndroidCall> web = AndroidDevice.Calls.Where(c => c.Key.Contains("WebView")).ToList();
			Assert.EndsWith("ShowWebView", web[web.Count - 2].Key);
			Assert.Equal(NCymevelData.GetAnnounceMentURL(), web[web.Count - 2].Args[0]);
			// 494 by 500 at 0,-5 on the 960-wide design, scaled to the 640-wide screen.
			Assert.Equal(new object[] { 0, -3, 329, 333 }, web[web.Count - 2].Args.Skip(1).Take(4));
			Assert.EndsWith("CloseWebView", web[web.Count - 1].Key);

			// Friends on level 1: one with an avatar, one with a card.
			UIRushLevel map = GameSession.View<UIRushLevel>("UIRushLevel");
			// The friend button is reached through SendMessage on the level 1 card taken from
			// levelcarditemDict, not through a typed command.
			map.levelcarditemDict[1].SendMessage("ButtonLookFriend");
			NDropObject[] drops = GameSession.View<UIShowFriend>("UIShowFriend").dropObjects;
			Assert.Equal("Friend", drops[0].name.text);
			Assert.True(drops[0].icon.gameObject.activeSelf);
			Assert.Equal("Pal", drops[1].name.text);
			Assert.Equal("monster_05", drops[1].card.GetComponent<UISprite>().spriteName);
			Assert.Equal("jingyinghead_3", drops[1].jingying.spriteName);
			// This set has two friends on the level, so the third row is hidden.
			Assert.False(drops[2].gameObject.activeSelf);
			s.Do("call NContainerLobby.Instance.RunView EPRM_Back");

			s.Do("send UIPlayerInfo ButtonSkills");
			NSkillItem[] skills = GameSession.View<UISkillDescribe>("UISkillDescribe").grid.GetComponentsInChildren<NSkillItem>();
			Assert.Equal(new[] { "Splash", "Blaze" }, skills.Select(k => k.name.text));
			s.Do("send UISkillDescribe ButtonClose");
			Assert.Equal("UIRushLevel", s.Top);

			s.Do("send UIPlayerInfo ButtonFirstReward");
			// The first-reward screen is checked by its background texture's name. Its event
			// button opens the diamond shop over frames.
			Assert.Equal("chongzhi", GameSession.View<UIFirstReward>("UIFirstReward").texBg.mainTexture.name);
			s.Do("send UIFirstReward ButtonEvent");
			s.Until(() => s.Top == "UIShopDiamond");
			// Back from the shop returns to the first-reward screen, and closing that leaves the
			// map on top.
			s.Do("call NContainerLobby.Instance.RunView EPRM_Back", "send UIFirstReward ButtonClose");
			Assert.Equal("UIRushLevel", s.Top);
		}
	}

	[Fact]
	public void TheScreensAfterALevelShowTheirDataAndLevelUpLeadsBackToTheLobby()
	{
		using (GameSession s = new GameSession().Login())
		{
			StartGame(s);
			// SetState(true, true) shows the bonus sprite and hides the time-up one. SetActive
			// makes the panel show at alpha 1.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UITimeUp", "call UITimeUp.UITimeUp.SetState true true", "call UITimeUp.UITimeUp.SetActive true");
			UITimeUp timeUp = GameSession.View<UITimeUp>("UITimeUp");
			Assert.Equal("bonustime_tongguan", timeUp.bonus.GetComponent<UISprite>().spriteName);
			Assert.False(timeUp.timeup.activeSelf);
			Assert.Equal(1f, timeUp.GetComponent<UIPanel>().alpha);
			// SetState(false, false) swaps the two sprites.
			s.Do("call UITimeUp.UITimeUp.SetState false false");
			Assert.True(timeUp.timeup.activeSelf && !timeUp.bonus.activeSelf);

			// A new monster met in the game: its reward and share; closing adds the reward.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UIActorInfo IsLobby=false;MonsterInfoMonsterPosition=1");
			UIActorInfo info = GameSession.View<UIActorInfo>("UIActorInfo");
			Assert.Equal("+5", info._numberDiamond.text);
			Assert.True(info._buttonShare.gameObject.activeSelf && info._reword.activeSelf);
			s.Do("send UIActorInfo ButtonClose");
			// Closing adds the +5 diamonds, so 50 becomes 55.
			Assert.Equal(55, NManagerRole.Instance.UserInfo.Rmb);

			// The spoils one by one, then back.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UISpoils TakeSpoils=monster_01,monster_02;TakeDrops=1,2");
			// listItem holds the two monsters first, then the two drops, so indices 2 and 3 are
			// materials.
			List<NSpoilsItem> items = GameSession.View<UISpoils>("UISpoils").listItem;
			Assert.Equal("monster_02_head", items[1].card.GetComponent<UISprite>().spriteName);
			Assert.Equal(new[] { "material_01", "material_02" }, items.Skip(2).Select(i => i.material.spriteName));
			// Items appear one at a time: at 0.75 s only the first shows, by 1.65 s the fourth has
			// appeared, and by 3.75 s the screen has closed on its own.
			Host.Run(0.75f);
			Assert.Equal(new[] { true, false, false, false }, items.Select(i => i.gameObject.activeSelf));
			Host.Run(0.9f);
			Assert.True(items[3].gameObject.activeSelf);
			Host.Run(2.1f);
			Assert.NotEqual("UISpoils", s.Top);

			// RunView is called directly here so the score goes in as an int instead of command
			// text.
			NContainerGame.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIRefreshScore", new Dictionary<string, object> { { "RefreshScore", 12345 } });
			UIRefreshScore refresh = GameSession.View<UIRefreshScore>("UIRefreshScore");
			// The score number fills in over frames, so the test waits until it reads 12345.
			s.Until(() => refresh.score.number.text == "12345");
			Assert.True(NLevelAssist.Instance.leveluiShow.uiBackGround.activeSelf);

			Dictionary<string, object> levelUp = new Dictionary<string, object>
			{
				{ "LevelUpGold", 0 }, { "LevelUpLevel", 6 }, { "LevelUpHeart", 1 }, { "LevelUpRMB", 5 },
			};
			NContainerGame.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UILevelUp", levelUp);
			UILevelUp view = GameSession.View<UILevelUp>("UILevelUp");
			// A gold gain of 0 hides its number. Level, hearts and diamonds read 6, +1 and +5,
			// with the gains shown with a plus sign.
			Assert.Equal(new[] { "6", "+1", "+5" }, new[] { view._numberLevel, view._numberHeart, view._numberRMB }.Select(Label));
			Assert.False(view._numberGold.activeSelf);
			// Sharing sends MtShareUserLevelUp, then shows a message and leaves the share button
			// disabled.
			s.Rpc("MtShareUserLevelUp", "send UILevelUp ButtonShow");
			s.Until(() => s.Top == "UIInfo");
			Assert.False(view._buttonShow.Enable);
			// OK on the level-up view leaves the game scene for the lobby, where the map comes
			// back on top.
			s.Do("send UIInfo ButtonOk", "send UILevelUp ButtonOk");
			s.Until(() => Host.CurrentScene == "SceneLobby" && NContainerLobby.Instance != null && s.Top == "UIRushLevel");
		}
	}
}
