using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;
using Xunit;

// The item widgets of the lobby and game views, run through a lobby container whose view prefabs
// carry the game's view classes and their item templates.
[Collection("Engine")]
public class ItemTests : IDisposable
{
	readonly string _dir = Path.Combine(Path.GetTempPath(), "itemtests" + Guid.NewGuid().ToString("N"));
	GameServer _server;
	NViewContainerBase _container;

	public ItemTests()
	{
		Host.Reset();
		NManager.Instance.Close();
		Host.ResourceRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		Host.PersistentDataPath = Directory.CreateDirectory(_dir).FullName;
		Host.PrefabResolver = Prefab;
	}

	// A scene's container, with a view under the ones a test opens.
	void Scene(Type container, string first)
	{
		_container = Host.CreatePlaceholder(container.Name, container).GetComponent<NViewContainerBase>();
		_container.RunView(EViewRunMode.EPRM_Replace, first);
	}

	public void Dispose()
	{
		if (_server != null)
			_server.Dispose();
		Host.Reset();
		NManager.Instance.Close();
		Directory.Delete(_dir, true);
	}

	// The view's class when there is one, and its item template where the code instantiates one.
	static UnityEngine.Object Prefab(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		Type type = typeof(NViewBase).Assembly.GetType(name);
		GameObject go = Host.CreatePrefab(name, type != null && typeof(NViewBase).IsAssignableFrom(type) ? type : typeof(NViewBase));
		if (go.GetComponent<UIActorList>() != null)
			go.GetComponent<UIActorList>().monsterListItemObj = Host.CreatePrefab("Row", typeof(NMonsterListItem));
		if (go.GetComponent<UIWeekRanking>() != null)
		{
			go.GetComponent<UIWeekRanking>().item = Host.CreatePrefab("Row", typeof(NWeekRankingItem));
			go.GetComponent<UIWeekRanking>().root.AddComponent<UIGrid>();
		}
		return go;
	}

	string Top() { return _container.CurrentViewData("panelName") as string; }

	static Monster Actor(string name)
	{
		return Monster.CreateBuilder().SetResourceName(name).SetQuality(2).SetEffectType(BossEffectType.BET_Fire).SetClassCard(1).Build();
	}

	[Fact]
	public void ActorListHasARowPerMonsterAndDetailsOnlyBelowLastMonsterSeq()
	{
		foreach (string name in new[] { "cat", "dog", "rabbit" })
			NManagerResource.Instance.PushMonsterInfo(Actor(name));
		NManagerRole.Instance.UserInfo = MtPlayerInfo.CreateBuilder().SetLastMonsterSeq(2).Build();
		Scene(typeof(NContainerLobby), "UIProfile");
		_container.RunView(EViewRunMode.EPRM_OverLayer, "UIActorList");

		UIActorList view = _container.ViewByName("UIActorList") as UIActorList;
		Assert.Equal(3, view.grid.transform.childCount);
		Assert.Equal(new[] { "cat", "dog" }, new[] { view.listItems[0]._spriteMonster.GetComponent<UISprite>().spriteName, view.listItems[1]._spriteMonster.GetComponent<UISprite>().spriteName });
		Assert.True(view.listItems[1]._spriteMonster.gameObject.activeSelf);
		Assert.False(view.listItems[2]._spriteMonster.gameObject.activeSelf);
		Assert.True(view.listItems[2]._whatMonster.gameObject.activeSelf);
	}

	[Fact]
	public void WeekRankingListsRowsInOrderWithTheirAvatars()
	{
		_server = new GameServer(0, Path.Combine(AppContext.BaseDirectory, "ServerData"), null);
		_server.Log = line => { };
		_server.Start();
		NManagerNet.Instance.HostAndPort = "127.0.0.1:" + _server.Port;
		Scene(typeof(NContainerLobby), "UIProfile");
		var list = new List<MtWeekRankingsDetail>
		{
			MtWeekRankingsDetail.CreateBuilder().SetNickName("Ann").SetBestAnimal("cat").SetSocialId("1001").SetScore(900).Build(),
			MtWeekRankingsDetail.CreateBuilder().SetNickName("Bo").SetBestAnimal("").SetSocialId("").SetScore(700).Build(),
		};
		_container.RunView(EViewRunMode.EPRM_OverLayer, "UIWeekRanking", new Dictionary<string, object> { { "weekRankList", list } });

		Transform root = (_container.ViewByName("UIWeekRanking") as UIWeekRanking).root.transform;
		NWeekRankingItem first = root.GetChild(0).GetComponent<NWeekRankingItem>(), second = root.GetChild(1).GetComponent<NWeekRankingItem>();
		Assert.Equal(new[] { "1", "Ann", "900", "2", "Bo", "700" }, new[] { first.rank.text, first.playerName.text, first.score.text, second.rank.text, second.playerName.text, second.score.text });
		Assert.Equal("cat_head", first.hero.GetComponent<UISprite>().spriteName);
		Assert.False(second.hero.gameObject.activeSelf);
		Until(() => first.icon.GetComponent<UITexture>().mainTexture != null);
		Assert.Null(second.icon.GetComponent<UITexture>().mainTexture);
	}

	// Runs frames until done holds (replies are handled in a frame on this thread).
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Host.Step();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}
}
