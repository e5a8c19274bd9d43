using System.Collections.Generic;
using System.Linq;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;
using Xunit;

// The item widgets of the lobby and game views, run from the start against the server stand-in.
[Collection("Engine")]
public class ItemTests
{
	[Fact]
	public void ActorListHasARowPerMonsterAndDetailsOnlyBelowLastMonsterSeq()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIActorList");
			UIActorList view = GameSession.View<UIActorList>("UIActorList");
			Assert.Equal(3, view.grid.transform.childCount);
			Assert.Equal("monster_01", view.listItems[0]._spriteMonster.GetComponent<UISprite>().spriteName);
			Assert.True(view.listItems[0]._spriteMonster.gameObject.activeSelf);
			Assert.False(view.listItems[1]._spriteMonster.gameObject.activeSelf);
			Assert.True(view.listItems[1]._whatMonster.gameObject.activeSelf);
		}
	}

	[Fact]
	public void SpoilsShowOneByOneThenGoBack()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIShopItem");
			s.Rpc("MtGameReady", "send UIShopItem ButtonStart");
			s.Until(() => Host.CurrentScene == "SceneGame" && NContainerGame.Instance != null);
			string below = s.Top;
			var data = new Dictionary<string, object> { { "TakeSpoils", new List<string> { "monster_01", "monster_02" } }, { "TakeDrops", new List<int> { 2 } } };
			NContainerGame.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UISpoils", data);
			List<NSpoilsItem> items = GameSession.View<UISpoils>("UISpoils").listItem;
			Assert.Equal("monster_02_head", items[1].card.GetComponent<UISprite>().spriteName);
			Assert.Equal("material_02", items[2].material.spriteName);

			Host.Run(0.75f);
			Assert.Equal(new[] { true, false, false }, items.ConvertAll(i => i.gameObject.activeSelf));
			Host.Run(0.3f);
			Assert.Equal(new[] { true, true, false }, items.ConvertAll(i => i.gameObject.activeSelf));
			Host.Run(0.3f);
			Assert.True(items[2].gameObject.activeSelf);
			Assert.Equal("UISpoils", s.Top);
			Host.Run(2.1f);
			Assert.Equal(below, s.Top);
			Assert.Null(Host.Find("NSpoilsItem(Clone)"));
		}
	}

	[Fact]
	public void ItemShopReselectsTheLastItemsRefusesWhatGoldCannotPayAndStartSendsTheCheckedIds()
	{
		using (GameSession s = new GameSession("item-shop").Login())
		{
			s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIShopItem");
			s.Until(() => Host.Find("Item3").GetComponent<NPropItem>().ShopItem != null);
			s.Do("send Item1 OnClick");
			Assert.Equal(2900, NManagerRole.Instance.UserInfo.Gold);
			s.Do("send Item2 OnClick");
			Assert.False(Host.Find("Item2").GetComponent<NPropItem>().IsChecked);
			Assert.Equal("UIInfo", s.Top);
			// Leaving gives the gold back; coming again checks item 1 as soon as the shop list is there.
			s.Do("call NContainerLobby.Instance.RunView EPRM_Back", "call NContainerLobby.Instance.RunView EPRM_Back", "wait 0.1");
			Assert.Equal(3000, NManagerRole.Instance.UserInfo.Gold);
			s.Do("call NContainerLobby.Instance.RunView EPRM_OverLayer UIShopItem");
			s.Until(() => Host.Find("Item1").GetComponent<NPropItem>().ShopItem != null);
			Assert.True(Host.Find("Item1").GetComponent<NPropItem>().IsChecked);
			Assert.Equal(2900, NManagerRole.Instance.UserInfo.Gold);
			s.Do("send Item3 OnClick");
			s.Rpc("MtGameReady", "send UIShopItem ButtonStart");
			Assert.Contains("{ gameMode: GM_INFINITE levelId: 0 pkUserId: 0 itemId: 1 itemId: 3 }", s.Rpcs("MtGameReady").Single());
		}
	}
}
