/*
 * Follows a new guest's tutorial from login: the first introduce step points at the current level
 * card, and tapping it opens that level's info with a second step. Tapping that step sends a
 * single MtNewUserGuide request with schedule 1, after which the equip slot is the next teach on
 * top.
 */
using System;
using System.Linq;
using Xunit;

// The tutorial's steps, from the start.
[Collection("Engine")]
public class TutorialTests
{
	[Fact]
	public void ANewGuestsFirstStepOverTheCurrentCardOpensThatLevelWhoseStepEndsTheTutorial()
	{
		using (GameSession s = new GameSession().Login("UIIntroduce"))
		{
			UIIntroduce step = GameSession.View<UIIntroduce>("UIIntroduce");
			Assert.Equal("This is your first level. Tap it!", step.infoLabel.text);
			// The first step's highlight rect is 180 by 200.
			Assert.Equal(new[] { 180f, 200f }, new[] { step.rect.width, step.rect.height });
			s.Do("send UIIntroduce BtnClick");
			Assert.Equal("UIIntroduce", s.Top);
			Assert.Equal("1-1", GameSession.View<UILevelInfo>("UILevelInfo")._labelTitle.text);
			Assert.Equal("Here are the level's drops. Tap Start to play it!", GameSession.View<UIIntroduce>("UIIntroduce").infoLabel.text);
			s.Rpc("MtNewUserGuide", "send UIIntroduce BtnClick");
			Assert.Contains("{ schedule: 1 }", s.Rpcs("MtNewUserGuide").Single());
			Assert.Equal(ETeachType.ETT_EquipSlot, NTeachManager.TopTeach());
			// Done: neither the map nor the level shows a step again.
			s.Do("send UILevelInfo ButtonClose", "send NRushLevelCardItem(Clone) StartGameLevel");
			// Closing and restarting the level leaves UILevelInfo on top with no introduce view
			// over it.
			Assert.Equal("UILevelInfo", s.Top);
		}
	}
}
