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
}
