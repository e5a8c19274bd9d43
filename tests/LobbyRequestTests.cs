using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using com.norbelio.ilovemt.proto.client;

// The bag, the diamond and gold shops, the rankings, hearts, the nickname and the signature, run from
// the start against the server stand-in.
[Collection("Engine")]
public class LobbyRequestTests
{
	static List<NBillboardObject> OpenRanking(GameSession s)
	{
		s.Do("send UIPlayerInfo ButtonRanking");
		Assert.Equal("UIRanking", s.Top);
		return GameSession.View<UIRanking>("UIRanking").GetComponentsInChildren<NBillboardObject>().ToList();
	}

	[Fact]
	public void TheBagEquipsIntoTheTappedSlotSentOneBasedThenRefreshesAndStepsTheTutorial()
	{
		// The null set plays the equip alone. The equip-slot-tutorial set also runs the equip-slot
		// tutorial, so the equip ends on that tutorial's next step.
		foreach (string set in new[] { null, "equip-slot-tutorial" })
		{
			using (GameSession s = new GameSession(set).Login())
			{
				s.Rpc("MtPlayerSlot", "send UIPlayerInfo ButtonBag");
				UIActorBag bag = GameSession.View<UIActorBag>("UIActorBag");
				// Power reads 280. Slot 0 holds a card, slot 1 shows its add button, and slot 2
				// shows neither.
				Assert.Equal("280", bag.powerLabel.text);
				Assert.True(bag.slotCards[0].gameObject.activeSelf);
				Assert.True(bag.slotAdds[1].activeSelf);
				Assert.False(bag.slotAdds[2].activeSelf);
				// The first reply is kept so the wait below can tell when the bag has taken a
				// newer one.
				MtPlayerSlotResponse opened = bag.response;

				// The second slot's "+", then the one card not equipped; status 2 refreshes the bag in place.
				s.Do("send UIActorBag ButtonSlot slotAdds1");
				Assert.Equal("UIActorEquip", s.Top);
				s.Rpc("MtEquipCard", "send items0 OnClick");
				s.Until(() => bag.response != opened && s.Top == (set == null ? "UIActorBag" : "UIIntroduce"));
				Assert.Contains("{ playerAnimalId: 2 playerSlotSeq: 2 }", s.Rpcs("MtEquipCard").Single());
				// Two MtPlayerSlot lines appear: one from opening the bag and one from the refresh
				// after the equip reply.
				Assert.Equal(2, s.Rpcs("MtPlayerSlot").Count);
				// Without the tutorial set the index stays 0. With it, the equip moves the index
				// to 2.
				Assert.Equal(set == null ? 0 : 2, NTeachManager.TeachIndex(ETeachType.ETT_EquipSlot));
				if (set != null)
				{
					// The tutorial's last step: its tap tells the server and puts the next tutorial on top.
					Assert.Equal("Your card is in the slot now and fights by your side.", GameSession.View<UIIntroduce>("UIIntroduce").infoLabel.text);
					// The tap sends schedule 2, the one-key tutorial becomes the top one, and the
					// bag is back on top.
					s.Rpc("MtNewUserGuide", "send UIIntroduce BtnClick");
					Assert.Contains("{ schedule: 2 }", s.Rpcs("MtNewUserGuide").Single());
					Assert.Equal(ETeachType.ETT_OneKey, NTeachManager.TopTeach());
					Assert.Equal("UIActorBag", s.Top);
				}
			}
		}
	}

	[Fact]
	public void TheDiamondShopListsTheProductListLoadedOnlyOnce()
	{
		using (GameSession s = new GameSession())
		{
			int gets = 0;
			System.Action<string> log = s.Server.Log;
			// Server.Log is wrapped, still calling the session's own logger, to count downloads of
			// the product list.
			s.Server.Log = line => { if (line.StartsWith("GET /productlist.json")) gets++; log(line); };
			s.Login();
			Assert.Equal(1, gets);
			// Not loaded yet: the shop waits for the list.
			NManagerResource.Instance.MapProductInfos = new Dictionary<string, NProductInfo>();
			s.Do("send UIPlayerInfo ButtonDiamond");
			s.Until(() => s.Top == "UIShopDiamond");
			s.Do("send UIShopDiamond ButtonClose", "send UIPlayerInfo ButtonDiamond");
			Assert.Equal("UIShopDiamond", s.Top);
			Assert.Equal(2, gets);
			NDiamondShopItem[] rows = GameSession.View<UIShopDiamond>("UIShopDiamond").GetComponentsInChildren<NDiamondShopItem>();
			// Three rows in list order. The second row's price is checked as well.
			Assert.Equal(new[] { "60", "300", "980" }, rows.Select(r => r.numberObj.GetComponent<UILabel>().text));
			Assert.Equal("¥30", rows[1].priceObj.GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void TheGoldShopShowsItsItemsRefusesWhatTheDiamondsCannotPayAndOnlyStatusTwoBuys()
	{
		// The null set buys. The status-0 and status-1 sets answer MtBuyGold with statuses that
		// leave gold and diamonds unchanged and the shop open.
		foreach (string set in new[] { null, "buy-gold-status0", "buy-gold-status1" })
		{
			using (GameSession s = new GameSession(set).Login())
			{
				s.Rpc("MtDisplayGoldShop", "send UIPlayerInfo ButtonGold");
				UIShopGold shop = GameSession.View<UIShopGold>("UIShopGold");
				Assert.Equal("12000", shop.goldShopItemAssemblyList[2].count.GetComponent<UILabel>().text);
				Assert.Equal("100", shop.goldShopItemAssemblyList[2].Price.GetComponent<UILabel>().text);
				if (set == null)
				{
					// 100 diamonds, 50 held: nothing is sent, OK leads to the diamond shop.
					s.Do("send UIShopGold ButtonPayGoldShop itemObjList2");
					Assert.Equal("Not enough diamonds. Buy some?", s.Info());
					s.Do("send UIInfo ButtonOk");
					Assert.Equal("UIShopDiamond", s.Top);
					s.Do("send UIShopDiamond ButtonClose");
					// The refusal happens on the client, so no MtBuyGold is in the log.
					Assert.Empty(s.Rpcs("MtBuyGold"));
				}
				// Item index 0 goes out as itemId 1.
				s.Rpc("MtBuyGold", "send UIShopGold ButtonPayGoldShop itemObjList0");
				Assert.Contains("{ itemId: 1 }", s.Rpcs("MtBuyGold").Single());
				MtPlayerInfo user = NManagerRole.Instance.UserInfo;
				if (set == null)
				{
					// Status 2 applies the purchase: gold goes from 3000 to 4000 and diamonds from
					// 50 to 40. OK on the message then returns to the map.
					Assert.Equal(new[] { 4000, 40 }, new[] { user.Gold, user.Rmb });
					Assert.Equal("Gold bought!", s.Info());
					s.Do("send UIInfo ButtonOk");
					Assert.Equal("UIRushLevel", s.Top);
				}
				else
				{
					Assert.Equal(new[] { 3000, 50 }, new[] { user.Gold, user.Rmb });
					Assert.Equal("UIShopGold", s.Top);
				}
			}
		}
	}

	[Fact]
	public void TheRankingShowsARowPerRankListEntryWithTheOwnRowMarked()
	{
		using (GameSession s = new GameSession().Login())
		{
			List<NBillboardObject> rows = OpenRanking(s);
			Assert.Equal(new[] { "Friend", "Guest" }, rows.Select(r => r.playerName.text));
			Assert.Equal(new[] { "rank_no1", "rank_no2" }, rows.Select(r => r.playerRanking.spriteName));
			// Only the player's own row has isSelf set, and only that row shows a level text.
			Assert.Equal(new[] { false, true }, rows.Select(r => r.isSelf));
			Assert.Equal(new[] { "", "LV:5" }, rows.Select(r => r.playerLv.text));
			Assert.Equal("9000", rows[0].playerScore.text);
			s.Do("send UIRanking ButtonClose");
			Assert.Equal("UIRushLevel", s.Top);
		}
	}

	[Fact]
	public void LastWeeksRankingShowsOnceOnEnteringTheLobby()
	{
		using (GameSession s = new GameSession("week-ranking").Login("UIWeekRanking"))
		{
			NWeekRankingItem[] rows = GameSession.View<UIWeekRanking>("UIWeekRanking").root.GetComponentsInChildren<NWeekRankingItem>();
			Assert.Equal(new[] { "1 Friend 9000", "2 Guest 8800" }, rows.Select(r => r.rank.text + " " + r.playerName.text + " " + r.score.text));
			Assert.Equal("monster_02_head", rows[0].hero.GetComponent<UISprite>().spriteName);
			Assert.False(rows[1].hero.gameObject.activeSelf);
			// Row 0's avatar texture arrives over frames. Row 1 never gets one.
			s.Until(() => rows[0].icon.GetComponent<UITexture>().mainTexture != null);
			Assert.Null(rows[1].icon.GetComponent<UITexture>().mainTexture);
			s.Do("send UIWeekRanking ButtonClosePanel");
			Assert.Equal("UIIntroduce", s.Top); // the new guest's first tutorial step, shown under it
			// Closing the screen empties WeekRankList.
			Assert.Empty(NManagerRole.Instance.WeekRankList);
		}
	}

	[Fact]
	public void AHeartGoesToTheFriendOfTheRowAndRestartsItsCountdownKeptWhenTheRankingReopens()
	{
		using (GameSession s = new GameSession().Login())
		{
			NBillboardObject friend = OpenRanking(s)[0];
			Assert.True(friend.strengthButton.gameObject.activeSelf);
			// The heart button asks first through UIYesOrNo. Yes then sends MtGivePower with the
			// row's friend id 10002.
			s.Do("send NBillboardObject(Clone) SendStrength");
			Assert.Equal("UIYesOrNo", s.Top);
			s.Rpc("MtGivePower", "send UIYesOrNo ButtonYes");
			Assert.Contains("{ pkFriendId: 10002 }", s.Rpcs("MtGivePower").Single());
			Assert.Equal(130, NManagerRole.Instance.UserInfo.FriendPoint);
			Assert.Equal("UIRanking", s.Top);
			// Reopened, the row still counts down: the rank list keeps the reply's next send time.
			s.Do("send UIRanking ButtonClose");
			// Both the old row object and a row from the reopened ranking show the countdown, with
			// the heart button hidden.
			foreach (NBillboardObject row in new[] { friend, OpenRanking(s)[0] })
			{
				Assert.False(row.strengthButton.gameObject.activeSelf);
				Assert.True(row.timePiece.gameObject.activeSelf);
			}
		}
	}

	[Fact]
	public void AnEmptyNicknameIsRefusedBeforeSendingAndAnAcceptedOneIsKept()
	{
		using (GameSession s = new GameSession().Login())
		{
			// An empty name is refused before sending, so no MtSendNickName line exists.
			s.Do("call NRequest.NetNickName \"\"");
			Assert.Equal("That name cannot be used.", s.Info());
			Assert.Empty(s.Rpcs("MtSendNickName"));
			s.Do("send UIInfo ButtonOk");
			s.Rpc("MtSendNickName", "call NRequest.NetNickName Bob");
			Assert.Contains("{ userNickName: \"Bob\" }", s.Rpcs("MtSendNickName").Single());
			Assert.Equal("Bob", NManagerRole.Instance.UserInfo.NickName);
		}
	}

	[Fact]
	public void TheSignatureTypedOnTheOwnRowIsSentAndKept()
	{
		using (GameSession s = new GameSession().Login())
		{
			// Submitting the input on the player's own row sends MtSyncSignature. The wait needs
			// the request logged and the ranking back on top.
			UIInput input = OpenRanking(s).Single(r => r.isSelf).playerSignature;
			input.text = "New words";
			input.Submit();
			s.Until(() => s.Rpcs("MtSyncSignature").Count == 1 && s.Top == "UIRanking");
			Assert.Contains("{ signature: \"New words\" }", s.Rpcs("MtSyncSignature")[0]);
			Assert.Equal("New words", NManagerRole.Instance.UserInfo.Signature);
			// isOnSubmit is false again once the submit has been handled.
			Assert.False(UIRanking.isOnSubmit);
			s.Do("send UIRanking ButtonClose");
			// A reopened ranking fills the own row's input from the kept signature.
			Assert.Equal("New words", OpenRanking(s).Single(r => r.isSelf).playerSignature.text);
		}
	}
}
