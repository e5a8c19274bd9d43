using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby screens and buttons a player reaches by taps alone, from the start against the server stand-in.
[Collection("Engine")]
public class LobbyButtonTests : System.IDisposable
{
	public LobbyButtonTests()
	{
		AndroidDevice.Reset();
	}

	public void Dispose()
	{
		AndroidDevice.Reset();
	}

	[Fact]
	public void TheBarOpensTheMonsterListWithARowPerMonsterAndDetailsOnlyBelowLastMonsterSeq()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Do("send UIPlayerInfo ButtonMonsters");
			UIActorList view = GameSession.View<UIActorList>("UIActorList");
			// There are three rows for three monsters. The second is not reached, so its sprite is
			// hidden and the unknown-monster marker shows instead.
			Assert.Equal(3, view.grid.transform.childCount);
			Assert.Equal("monster_01", view.listItems[0]._spriteMonster.GetComponent<UISprite>().spriteName);
			Assert.False(view.listItems[1]._spriteMonster.gameObject.activeSelf);
			Assert.True(view.listItems[1]._whatMonster.gameObject.activeSelf);
			// A monster not reached yet is a blank row that a tap leaves alone.
			s.Do("send NMonsterListItem(Clone)#2 ButtonCallMonsterInfo");
			Assert.Equal("UIActorList", s.Top);
			s.Do("send NMonsterListItem(Clone) ButtonCallMonsterInfo");
			Assert.Equal("UIActorInfo", s.Top);
			s.Do("send UIActorInfo ButtonClose", "send UIActorList ButtonClose");
			Assert.Equal("UIRushLevel", s.Top);
		}
	}

	[Fact]
	public void ATappedDiamondProductIsOrderedAndPaidOnTheDeviceAndStaysUnpaid()
	{
		using (GameSession s = new GameSession())
		{
			// The platform account the order is made for.
			s.LoginScreens("ButtonAuthLogin");
			s.Lobby();
			s.Do("send UIPlayerInfo ButtonDiamond");
			s.Until(() => s.Top == "UIShopDiamond");
			// Tapping the second product sends _LJPayShop carrying that product's id.
			s.Rpc("_LJPayShop", "send NDiamondShopItem(Clone)#2 ButtonEvent");
			Assert.Contains("productId: \"diamond_300\"", s.Rpcs("_LJPayShop").Single());
			// After 0.2 s the device's Pay has been called once with the same id. Nothing answers
			// it, so diamonds stay at 50 and no store.cfg is written.
			s.Do("wait 0.2");
			Assert.Equal(new object[] { "diamond_300" }, AndroidDevice.Calls.Single(c => c.Key == "activity.Pay").Args);
			Assert.Equal("UIShopDiamond", s.Top);
			Assert.Equal(50, NManagerRole.Instance.UserInfo.Rmb);
			Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "store.cfg")));
		}
	}

	[Fact]
	public void TheScoreScreenSharesTheScore()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtGameReady", "send UIPlayerInfo ButtonItems", "send UIShopItem ButtonStart");
			s.Until(() => Host.CurrentScene == "SceneGame" && NContainerGame.Instance != null);
			s.Do("call NContainerGame.Instance.RunView EPRM_OverLayer UIRefreshScore RefreshScore=12345");
			s.Rpc("MtShareNewHighScore", "send UIRefreshScore ButtonShare");
			Assert.Single(s.Rpcs("MtShareNewHighScore"));
			Assert.Equal("Shared! Your reward is on its way.", s.Info());
			// After one share, the share button is left disabled.
			Assert.False(GameSession.View<UIRefreshScore>("UIRefreshScore")._ButtonShare.Enable);
		}
	}

	[Fact]
	public void TheInvitedFriendsGoToTheServer()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtInviteRecord", "send UIPlayerInfo ButtonInvite");
			// An invitation the player turns down sends nothing.
			AndroidDevice.Answer("com.cymevel.norbelio.NSinaSocial.invite", "{\"send\": {\"object\": \"NSocialManagerHelper\", \"method\": \"Sina_Invate\", \"message\": \"cancelled\"}}");
			s.Do("send UIInviteFriend ButtonInvite", "wait 0.2");
			Assert.Empty(s.Rpcs("MtInviteList"));
			// Reset drops that answer. The next invite then sends two friend ids and shows the
			// confirmation.
			AndroidDevice.Reset();
			s.Rpc("MtInviteList", "send UIInviteFriend ButtonInvite");
			Assert.Contains("{ friendsIDs: \"1000000002\" friendsIDs: \"1000000003\" }", s.Rpcs("MtInviteList").Single());
			Assert.Equal("Invitations sent!", s.Info());
		}
	}

	[Fact]
	public void ThePickedMaterialsShowTheirSumsAndTheFastFusionLevelsTheCardUp()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Do("send UIPlayerInfo ButtonEvolution");
			s.Rpc("MtPlayerCard", "send UIActorEvolution ButtonSelectCard");
			// Fast fusion with only the main card picked sends nothing.
			s.Do("send items1 OnClick", "send UIActorEvolution ButtonFastFusion");
			s.Rpc("MtPlayerCard", "send UIActorEvolution ButtonAddCard");
			s.Do("send items0 OnClick", "send items1 OnClick", "send UIActorEvolutionAdd ButtonOk");
			UIActorEvolution evolution = GameSession.View<UIActorEvolution>("UIActorEvolution");
			// The two picked materials sum to 155 exp and cost 310 gold, which is twice the exp
			// here.
			Assert.Equal(new[] { "155", "310" }, new[] { evolution.exp_label.text, evolution.gold_label.text });
			// Nothing went out without materials, nor when they were picked.
			Assert.Empty(s.Rpcs("MtCardFusion"));
			s.Rpc("MtCardFusion", "send UIActorEvolution ButtonFastFusion");
			// The main card's id 2 and materials 3 and 4 go out, and the reply opens
			// UIActorLevelUp for monster_02 at level 4.
			Assert.Contains("{ mainCardId: 2 materialCardId: 3 materialCardId: 4 }", s.Rpcs("MtCardFusion").Single());
			UIActorLevelUp levelUp = GameSession.View<UIActorLevelUp>("UIActorLevelUp");
			Assert.Equal("UIActorLevelUp", s.Top);
			Assert.Equal("monster_02", levelUp.icon.GetComponent<UISprite>().spriteName);
			Assert.Equal("4", levelUp.level.GetComponent<UILabel>().text);
		}
	}
}
