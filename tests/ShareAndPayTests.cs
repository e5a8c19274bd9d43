/*
 * Runs the share, payment and account-binding flows from the logged-in lobby or the game scene and
 * checks the RPC lines the server logged, the calls recorded on AndroidDevice and the labels the
 * views show afterwards. A share goes through the Sina methods on the device (isLogin, login if
 * needed, then sendWeibo), and only after Java answers does the game send its share RPC. Payments
 * run against a server set picked per test: PaidSet credits the order, while null, iab-keep and
 * diamond-try-again leave it unpaid or keep it. An unpaid order must stay in store.cfg until the
 * server takes it. The constructor and Dispose both reset the device, so recorded calls and
 * answers never carry from one test to the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using com.norbelio.ilovemt.proto.client;

// The shares (through the Sina stand-in), the payments (billing answers unpaid unless a test pays) and the
// account binding, run as the start runs them against the server stand-in.
[Collection("Engine")]
public class ShareAndPayTests : System.IDisposable
{
	/// <summary>
	/// A PayResult with result 1 for order-1, which the payment tests hand to AnswerPayment.
	/// </summary>
	const string Paid = "{\"send\": {\"object\": \"NPlatformHelper\", \"method\": \"PayResult\", \"message\": {\"result\": 1, \"AppOrderId\": \"order-1\"}}}";
	static readonly string PaidSet = GameSession.TestSet("Paid"); // the paid replies: the tests' alone
	/// <summary>
	/// A store purchase JSON. The MtIABProduct request must carry each of its fields, and
	/// purchaseTime turns into a string there.
	/// </summary>
	const string Purchase = "{\"orderId\": \"order-1\", \"productId\": \"p6\", \"packageName\": \"com.example.game\", \"developerPayload\": \"payload-1\", \"purchaseTime\": 1400000000000, \"purchaseToken\": \"token-1\"}";

	public ShareAndPayTests()
	{
		AndroidDevice.Reset();
		TalkingDataGA.Events.Clear();
	}

	public void Dispose() { AndroidDevice.Reset(); }

	static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

	/// <summary>
	/// The file where unconfirmed orders and receipts wait to be sent again.
	/// </summary>
	static string Store { get { return Path.Combine(Application.persistentDataPath, "store.cfg"); } }

	// The Sina methods called on the device since the last reset.
	static string[] Sina()
	{
		// Keeps only the method name after the last dot, so a sequence compares as short names
		// such as isLogin or sendWeibo.
		return AndroidDevice.Calls.Where(c => c.Key.Contains("NSinaSocial")).Select(c => c.Key.Substring(c.Key.LastIndexOf('.') + 1)).ToArray();
	}

	// From the lobby to the game scene through game ready; the device's calls up to there are forgotten.
	static void EnterGame(GameSession s)
	{
		s.Rpc("MtGameReady", "call NRequest.GameReadyRequest 1 null");
		s.Until(() => Host.CurrentScene == "SceneGame" && NContainerGame.Instance != null);
		// Clears the calls recorded on the way in, so a test only sees what its own share or
		// payment calls.
		AndroidDevice.Reset();
	}

	[Fact]
	public void BossShareLogsInToSinaPostsAndAddsTheServersGold()
	{
		using (GameSession s = new GameSession().Login())
		{
			AndroidDevice.Reset();
			s.Do("send UIPlayerInfo ButtonMonsters", "send NMonsterListItem(Clone) ButtonCallMonsterInfo");
			s.Rpc("MtShareBoss", "send UIActorInfo ButtonShare");
			Assert.Contains("{ monsterPosition: 1 }", s.Rpcs("MtShareBoss").Single());
			// With no answer set for isLogin, the game logs in to Sina before it posts.
			Assert.Equal(new[] { "isLogin", "login", "sendWeibo" }, Sina());
			// The share table's text and link go to Java.
			Assert.Equal("{\"text\":\"I met a new monster!\",\"url\":\"http://127.0.0.1:9000/share/monster/101?type=1\"}", AndroidDevice.Calls.Last().Args[0]);
			Assert.Equal("3100", Text("goldLabel"));
			Assert.Equal("Shared!", Text("_text"));
			// After a successful share the button is turned off so the same share can't be sent
			// again.
			Assert.False(Host.Find("UIActorInfo").GetComponent<UIActorInfo>()._buttonShare.Enable);
			Assert.Contains("MonsterShare shareStep=ShareResultSuccess", TalkingDataGA.Events);
		}
	}

	[Fact]
	public void ShareWaitsForTheSinaLoginAndRunsAtOnceWhenLoggedIn()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Do("send UIPlayerInfo ButtonMonsters", "send NMonsterListItem(Clone) ButtonCallMonsterInfo");
			AndroidDevice.Answer("com.cymevel.norbelio.NSinaSocial.login", "{\"send\": {\"object\": \"NSocialManagerHelper\", \"method\": \"Sina_Login\", \"message\": \"cancelled\"}}");
			s.Do("send UIActorInfo ButtonShare", "wait 0.3");
			// A cancelled Sina login stops the share before any RPC, and the info view stays on
			// top.
			Assert.Empty(s.Rpcs("MtShareBoss"));
			Assert.Equal("UIActorInfo", s.Top);

			AndroidDevice.Reset();
			// Once isLogin answers true, the login step is skipped and the post goes out at once.
			AndroidDevice.Answer("com.cymevel.norbelio.NSinaSocial.isLogin", "{\"return\": true}");
			// A share answer that is not a JSON object is a failed share.
			AndroidDevice.Answer("com.cymevel.norbelio.NSinaSocial.sendWeibo", "{\"send\": {\"object\": \"NSocialManagerHelper\", \"method\": \"Sina_SendWeibo\", \"message\": \"error\"}}");
			s.Rpc("MtShareBoss", "send UIActorInfo ButtonShare");
			Assert.Equal(new[] { "isLogin", "sendWeibo" }, Sina());
			Assert.Contains("MonsterShare shareStep=ShareResultFailed", TalkingDataGA.Events);
		}
	}

	[Fact]
	public void LevelUpShareTellsTheServerOnce()
	{
		using (GameSession s = new GameSession().Login())
		{
			EnterGame(s);
			NContainerGame.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UILevelUp", new Dictionary<string, object>
				{ { "LevelUpGold", 100 }, { "LevelUpLevel", 6 }, { "LevelUpHeart", 1 }, { "LevelUpRMB", 5 } });
			s.Rpc("MtShareUserLevelUp", "send UILevelUp ButtonShow");
			Assert.Single(s.Rpcs("MtShareUserLevelUp"));
			Assert.Equal("UIInfo", s.Top);
			// The show button is turned off after the share, so the RPC goes out only once.
			Assert.False(Host.Find("UILevelUp").GetComponent<UILevelUp>()._buttonShow.Enable);
			Assert.Contains("LevelupShare shareStep=ShareResultSuccess", TalkingDataGA.Events);
		}
	}

	[Fact]
	public void InviteAnimalShareFromTheGiftView()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtInviteGetGift", "call NRequest.RequestInviteGetGift 1 UIPlayerInfo");
			Assert.Equal("UIGetAnimailInfo", s.Top);
			s.Rpc("MtShareInviteAnimal", "send UIGetAnimailInfo ButtonShow");
			Assert.Single(s.Rpcs("MtShareInviteAnimal"));
			// After the share the push object is hidden, and the label thanks the player.
			Assert.False(Host.Find("UIGetAnimailInfo").GetComponent<UIGetAnimailInfo>().pushobj.activeSelf);
			Assert.Equal("Shared! Your reward is on its way.", Text("_text"));
		}
	}

	[Fact]
	public void RankUpShareGoesOutWhenTheShareNoteClosesAndSetsTheFriendPoints()
	{
		using (GameSession s = new GameSession("pve-friends").Login())
		{
			EnterGame(s);
			// Closing the rank-up view first shows a share note; the share RPC is sent only when
			// that note is confirmed.
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UIRankUp RankUpList=10002L,10003L", "send UIRankUp ButtonShowOff", "wait 0.3");
			Assert.Equal("UIInfo", s.Top);
			Assert.Empty(s.Rpcs("MtShareUpgrade"));
			s.Rpc("MtShareUpgrade", "send UIInfo ButtonOk");
			// num is the count of surpassed players, two here.
			Assert.Contains("{ num: 2 }", s.Rpcs("MtShareUpgrade").Single());
			Assert.Equal(20, NManagerRole.Instance.UserInfo.FriendPoint);
			// Surpassed players missing from the ranking, one of two and then both, are passed over: no pass plays.
			foreach (string ids in new[] { "10002L,99999L", "99998L,99999L" })
			{
				// Each round goes back to close the view and then opens it again with the new ids,
				// waiting 5 seconds so any pass animation would have started.
				s.Do("call NContainerGame.Instance.RunView EPRM_Back UIRankUp", "call NContainerGame.Instance.RunView EPRM_OverLayer UIRankUp RankUpList=" + ids, "wait 5");
				Assert.False(GameSession.View<UIRankUp>("UIRankUp").selfObj.animation.isPlaying);
			}
			Assert.False(s.Threw);
		}
	}

	[Fact]
	public void PlatformPaymentIsKeptUntilTheServerHasTheOrder()
	{
		// Runs once where the server credits the order (PaidSet) and once where it doesn't (null).
		foreach (string set in new[] { PaidSet, null })
		{
			using (GameSession s = new GameSession(set).Login())
			{
				s.Do("call NUtils.CallAndroidActivityFunc Pay p6", "wait 0.2"); // unpaid: nothing to keep or ask
				Assert.False(File.Exists(Store));
				foreach (string paying in new[] { "activity.Pay {}", "activity.Login {\\\"send\\\":{\\\"method\\\":\\\"PayResult\\\"}}" }) // the tests' alone
					Assert.IsType<System.ArgumentException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => s.Do("call AndroidDevice.Answer " + paying)).InnerException);
				AndroidDevice.AnswerPayment("activity.Pay", Paid);
				s.Rpc("LJPayQuery", "call NUtils.CallAndroidActivityFunc Pay p6");
				Assert.Contains("{ appOrderId: \"order-1\" }", s.Rpcs("LJPayQuery").Single());
				// The rmb label reads 60 when the server credits the order and stays at 50 when it
				// doesn't.
				Assert.Equal(set != null ? "60" : "50", Text("rmbLabel"));
				// The order is kept in the store only when the server did not take it.
				Assert.Equal(set == null, File.ReadAllText(Store).Contains("order-1"));
				// Clears the paid answer before the next round.
				AndroidDevice.Reset();
			}
		}
	}

	[Fact]
	public void LJShopOrderAndConfirmCarryThePlatformAccount()
	{
		using (GameSession s = new GameSession())
		{
			s.LoginScreens("ButtonAuthLogin");
			s.Lobby();
			LJPayShopResponse shop = null;
			bool confirmed = false;
			NRequest.LJPayShop("p6", response => shop = response);
			NRequest.LJPayConfirm("order-1", () => confirmed = true);
			s.Until(() => shop != null && confirmed);
			// The shop order carries the platform user id and the device id of the signed-in
			// account.
			Assert.Contains("productId: \"p6\" productCount: 1 uin: \"10001\" deviceId: \"02:00:00:00:00:01\"", s.Rpcs("_LJPayShop").Single());
			Assert.Contains("{ appOrderId: \"order-1\" }", s.Rpcs("LJPayConfirm").Single());
		}
	}

	[Fact]
	public void StorePurchaseIsSentFromItsJsonAndClearedUnlessTheServerKeepsIt()
	{
		foreach (string set in new[] { PaidSet, "iab-keep" })
		{
			using (GameSession s = new GameSession(set).Login())
			{
				// A purchase from an earlier run is already waiting in the store.
				File.WriteAllText(Store, MiniJSON.Json.Serialize(new List<object> { Purchase })); // left by an earlier run
				string payload = null;
				bool? paid = null;
				NRequest.IABPre("p6", p => payload = p);
				s.Until(() => payload != null);
				NRequest.IABProduct(Purchase, ok => paid = ok);
				s.Until(() => paid != null);
				Assert.Equal("payload-1", payload);
				Assert.Contains("{ productId: \"p6\" }", s.Rpcs("MtIABPre").Single());
				Assert.Contains("{ orderId: \"order-1\" productId: \"p6\" packageName: \"com.example.game\" developerPayload: \"payload-1\" purchaseTime: \"1400000000000\" purchaseToken: \"token-1\" }", s.Rpcs("MtIABProduct").Single());
				// Only PaidSet credits the purchase: rmb becomes 110 and the store is cleared.
				// Under iab-keep, paid is false, the rmb stays at 50 and the order stays in the
				// store.
				Assert.Equal(set == PaidSet, paid);
				Assert.Equal(set == PaidSet ? "110" : "50", Text("rmbLabel"));
				Assert.Equal(set != PaidSet, File.ReadAllText(Store).Contains("order-1"));
			}
		}
	}

	[Fact]
	public void DiamondReceiptIsPaidOrSentAgainOnTryAgain()
	{
		using (GameSession s = new GameSession(PaidSet).Login())
		{
			// The receipt waits in the store and is removed once the server pays it, leaving an
			// empty JSON array.
			File.WriteAllText(Store, "[\"receipt-1\"]");
			bool? paid = null;
			NRequest.PayDiamond("receipt-1", ok => paid = ok);
			s.Until(() => paid != null);
			Assert.True(paid);
			Assert.Equal("110", Text("rmbLabel"));
			Assert.Equal("[]", File.ReadAllText(Store));
			// The payment also goes to the CPA analytics on the device, under the server's order
			// id.
			Assert.Contains(AndroidDevice.Calls, c => c.Key.EndsWith("TalkingDataAppCpa.onPay") && c.Args[1].Equals("order-2") && c.Args[2].Equals(6000));
		}
		using (GameSession s = new GameSession("diamond-try-again").Login())
		{
			bool? paid = null;
			NRequest.PayDiamond("receipt-1", ok => paid = ok);
			// Under diamond-try-again the same receipt is sent at least three times and the
			// callback never fires.
			s.Until(() => s.Rpcs("MtBuyDiamond").Count >= 3);
			Assert.All(s.Rpcs("MtBuyDiamond"), line => Assert.Contains("{ data: \"receipt-1\" }", line));
			Assert.Null(paid);
			// The resending ends only when the server is gone; nothing is left in flight for the next test.
			s.Server.Dispose();
			s.Until(() => s.Top == "UIInfo");
		}
	}

	[Fact]
	public void SinaIdIsBound()
	{
		using (GameSession s = new GameSession().Login())
		{
			bool? bound = null;
			NRequest.BindingSina("1000000001", ok => bound = ok);
			s.Until(() => bound != null);
			Assert.True(bound);
			Assert.Contains("{ sinaId: \"1000000001\" }", s.Rpcs("MtBindingSinaId").Single());
		}
	}

	[Fact]
	public void TheSinaFriendsGotAtThePlatformLoginGoOutWithTheRankList()
	{
		using (GameSession s = new GameSession())
		{
			// Answering isLogin before sign-in makes the platform login fetch the Sina friends,
			// whose ids then ride on the first rank-list RPC.
			AndroidDevice.Answer("com.cymevel.norbelio.NSinaSocial.isLogin", "{\"return\": true}");
			s.LoginScreens("ButtonAuthLogin");
			s.Lobby();
			Assert.Contains("{ socialId: \"1000000002\" socialId: \"1000000003\" }", s.Rpcs("MtRankings").Single());
			Assert.Equal("friend2", NManagerRole.Instance.FriendMap["1000000003"].PlayerName);
		}
	}

	[Fact]
	public void PlayerChoosesTheAccountToKeepAndTheGuestIsBoundToIt()
	{
		using (GameSession s = new GameSession("select-account"))
		{
			// A guest token left on the device must go out with the platform login and be cleared
			// once the binding is done.
			NManagerGame.Instance.GameConfig.GuestToken = "guest-token-10001"; // this device played as a guest before
			s.LoginScreens("ButtonAuthLogin");
			s.Until(() => s.Top == "UISinaAuthorization");
			// The two accounts shown for the choice, with their levels and rmb.
			Assert.Equal(new[] { "LV 5", "LV 12", "50", "300" }, new[] { "Level_1", "Level_2", "userRmb_1", "userRmb_2" }.Select(Text));
			s.Do("send UISinaAuthorization ButtonChangePanel_2");
			Assert.Equal("common_option_bgm_on", Host.Find("panel_2").GetComponent<UISprite>().spriteName);
			// Yes binds the guest to the chosen panel, index 2.
			s.Rpc("MtGuestBindingId", "send UISinaAuthorization ButtonYes");
			s.Lobby();
			Assert.Contains("guestToken: \"guest-token-10001\"", s.Rpcs("MtLoginDaBao").Single());
			Assert.Contains("{ index: 2 }", s.Rpcs("MtGuestBindingId").Single());
			Assert.Equal(string.Empty, NManagerGame.Instance.GameConfig.GuestToken);
		}
	}
}
