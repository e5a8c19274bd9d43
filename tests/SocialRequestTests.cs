/*
 * Drives the lobby's mail, friends, invite and rewards views through GameSession. Each test logs
 * in with an optional named set and presses a button or calls NRequest through s.Rpc. It then
 * checks the request text that was sent, the view left on top, the labels and the counters on
 * NManagerRole.Instance. Tests that loop over outcomes open a fresh session for each case inside
 * using, so role counters read in one case are not carried into the next.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The mail box, the friends view, the invite record and gifts and the rewards, run from the lobby's
// buttons against the server stand-in and its fixture sets.
[Collection("Engine")]
public class SocialRequestTests
{
	// The labels of the friends view: friend count, friend in front, recommended player in front.
	static string Friends()
	{
		// Joins three labels with single spaces, so an empty label leaves two spaces side by side:
		// "0  Newcomer" means zero friends, no friend in front and Newcomer recommended.
		NFriendManage view = GameSession.View<NFriendManage>("UIFriendManage");
		return view.friendNumLabel.text + " " + view.friendName.text + " " + view.recommendName.text;
	}

	static GameSession OpenFriends(string set)
	{
		GameSession s = new GameSession(set).Login();
		// s.Rpc names the request it expects first and the button press second, so the session is
		// handed back only with the FriendRecommend reply already taken in.
		s.Rpc("FriendRecommend", "send UIPlayerInfo ButtonFriend");
		return s;
	}

	[Fact]
	public void MailListsOneRowPerMail()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtShowMail", "send UIPlayerInfo ButtonMail");
			Assert.Equal("UIMail", s.Top);
			// Rows come in child order, so the expected titles must follow the order in which the
			// list lays out the mails.
			NMailItem[] rows = GameSession.View<UIMail>("UIMail").mailList.GetComponentsInChildren<NMailItem>();
			// A system mail shows its title, a friend's mail the friend's name; each counts down to its expiry.
			Assert.Equal(new[] { "Welcome", "Friend" }, rows.Select(r => r.title.text));
			// Only the shape is checked, with hours 23 or 24, because the remaining seconds depend
			// on when the test runs.
			Assert.Matches(@"^2[34]:\d\d:\d\d$", rows[0].timePiece.GetComponent<UILabel>().text);
			Assert.Equal("monster_02_head", rows[1].animal.GetComponent<UISprite>().spriteName);
		}
	}

	[Fact]
	public void AcceptingAMailShowsItsStatusAndTakesTheNewRoleData()
	{
		// Set, the texts shown one after the other, the view left on top, how many new mails are gone, hearts.
		var outcomes = new[]
		{
			new { set = (string)null, texts = new[] { "Mail accepted." }, top = "UIRushLevel", read = 1, heart = 6 },
			new { set = "mail-accept-friendpoint", texts = new[] { "Mail accepted.", "You got friend points!" }, top = "UIRushLevel", read = 1, heart = 6 },
			new { set = "mail-accept-bagfull", texts = new[] { "Your animal bag is full." }, top = "UIActorBag", read = 0, heart = 5 },
			// Status 2 marks a mail without attachments read, with no dialog.
			new { set = "mail-accept-read", texts = new string[0], top = "UIRushLevel", read = 1, heart = 6 },
			new { set = "mail-accept-failed", texts = new[] { "The mail could not be accepted." }, top = "UIRushLevel", read = 0, heart = 5 },
		};
		// Each outcome gets its own logged-in session, so the mail and heart counts read before
		// the accept belong to that case alone.
		foreach (var o in outcomes)
		{
			using (GameSession s = new GameSession(o.set).Login())
			{
				s.Rpc("MtShowMail", "send UIPlayerInfo ButtonMail");
				// Read after the mail view opened and before the accept, so the difference checked
				// later counts only the accepted mail.
				int mails = NManagerRole.Instance.NewMailNum;
				s.Rpc("MtAcceptMail", "send NMailItem(Clone) ButtonMessage");
				// Only the first MtAcceptMail request is checked: the read set sends mailId 3 from
				// the same button, and every other set sends mailId 1.
				Assert.Contains(o.set == "mail-accept-read" ? "{ mailId: 3 }" : "{ mailId: 1 }", s.Rpcs("MtAcceptMail")[0]);
				// Each expected text must be the current info dialog, and OK is pressed before the
				// next one is read; an empty list, as in the read case, presses nothing.
				foreach (string text in o.texts)
				{
					Assert.Equal(text, s.Info());
					s.Do("send UIInfo ButtonOk");
				}
				// Waits on the stack rather than asserting at once, since the view can change
				// after the dialogs close; with the bag full, the actor bag ends on top.
				s.Until(() => s.Top == o.top);
				// read is 1 when the mail was taken and 0 when it failed or the bag was full;
				// hearts go to 6 only in those same cases and stay at 5 otherwise.
				Assert.Equal(mails - o.read, NManagerRole.Instance.NewMailNum);
				Assert.Equal(o.heart, NManagerRole.Instance.Heart.Heart);
			}
		}
	}

	[Fact]
	public void FriendsShowTheFriendsAndTheRecommendedPlayer()
	{
		using (GameSession s = OpenFriends(null))
		{
			Assert.Equal("UIFriendManage", s.Top);
			Assert.Equal("1 Friend Newcomer", Friends());
		}
	}

	[Fact]
	public void DeletingAFriendTakesItOffTheList()
	{
		using (GameSession s = OpenFriends(null))
		{
			// Delete sends friend 10002 with DELETE_FRIEND; the count drops to 0 and the friend
			// slot empties, while Newcomer stays recommended.
			s.Rpc("FriendOperation", "send UIFriendManage ButtonDelete");
			Assert.Contains("{ friendPkUserId: 10002 friendOperation: DELETE_FRIEND }", s.Rpcs("FriendOperation")[0]);
			Assert.Equal("UIFriendManage", s.Top);
			Assert.Equal("0  Newcomer", Friends());
			// Another operation leaves the list as it is, and its wait view goes too.
			s.Rpc("FriendOperation", "call NRequest.OperationFrientRequest 10003 REFUSE_FRIEND");
			Assert.Equal("UIFriendManage", s.Top);
			Assert.Equal("0  Newcomer", Friends());
		}
	}

	[Fact]
	public void AgreeingMakesTheRecommendedPlayerAFriendUnlessTheServerSaysNo()
	{
		// null takes the default reply, and each friend-agree set is expected to end in the same
		// refusal dialog.
		foreach (string set in new[] { null, "friend-agree-1", "friend-agree-2" })
		{
			using (GameSession s = OpenFriends(set))
			{
				// Taken before agreeing: success lowers the invite count by one, and a refusal
				// leaves it unchanged.
				int invites = NManagerRole.Instance.NewBeInvite;
				s.Rpc("FriendAgree", "send UIFriendManage ButtonAgree");
				Assert.Contains("{ playerPkUserId: 10003 isAggree: true }", s.Rpcs("FriendAgree")[0]);
				if (set == null)
				{
					// Friends go to 2, Newcomer moves into the friend slot and the recommended
					// label empties, which leaves the trailing space.
					Assert.Equal("2 Newcomer ", Friends());
					Assert.Equal(invites - 1, NManagerRole.Instance.NewBeInvite);
				}
				else
				{
					// The refusal opens a yes-or-no box over the friends view with the list
					// unchanged; Yes closes it and returns to UIFriendManage.
					Assert.Equal("UIYesOrNo", s.Top);
					Assert.Equal("This friend could not be added.", GameSession.View<UIYesOrNo>("UIYesOrNo")._text.text);
					Assert.Equal("1 Friend Newcomer", Friends());
					Assert.Equal(invites, NManagerRole.Instance.NewBeInvite);
					s.Do("send UIYesOrNo ButtonYes");
					Assert.Equal("UIFriendManage", s.Top);
				}
			}
		}
	}

	[Fact]
	public void RefusingDropsTheRecommendedPlayer()
	{
		using (GameSession s = OpenFriends(null))
		{
			s.Rpc("FriendAgree", "send UIFriendManage ButtonRefuse");
			// Refusing sends isAggree false for the same player; the recommended label empties
			// while the friend count stays 1.
			Assert.Contains("{ playerPkUserId: 10003 isAggree: false }", s.Rpcs("FriendAgree")[0]);
			Assert.Equal("1 Friend ", Friends());
		}
	}

	[Fact]
	public void InvitingTheRecommendedPlayerTakesItOffTheList()
	{
		using (GameSession s = OpenFriends(null))
		{
			s.Rpc("FriendInvite", "send UIFriendManage ButtonInvite");
			// Invite sends the recommended player's id 10003 and, as with refusing, clears the
			// recommended label.
			Assert.Contains("{ pkUserId: 10003 }", s.Rpcs("FriendInvite")[0]);
			Assert.Equal("1 Friend ", Friends());
		}
	}

	[Fact]
	public void SearchingPutsTheFoundPlayerInFrontOrSaysNotFound()
	{
		foreach (string set in new[] { null, "friend-search-none" })
		{
			using (GameSession s = OpenFriends(set))
			{
				// The typed id is what ButtonSearch sends; a hit replaces Newcomer with the found
				// player, and friend-search-none shows an info text and keeps Newcomer.
				s.Do("type searchInput 10004");
				s.Rpc("FriendSearch", "send UIFriendManage ButtonSearch");
				Assert.Contains("{ pkUserId: 10004 }", s.Rpcs("FriendSearch")[0]);
				if (set == null)
					Assert.Equal("1 Friend Stranger", Friends());
				else
				{
					Assert.Equal("Player not found.", s.Info());
					Assert.Equal("1 Friend Newcomer", Friends());
				}
			}
		}
	}

	[Fact]
	public void TheInviteRecordOpensTheInviteView()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtInviteRecord", "send UIPlayerInfo ButtonInvite");
			Assert.Equal("UIInviteFriend", s.Top);
		}
	}

	[Fact]
	public void AnInviteGiftShowsTheAnimalItGives()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtInviteRecord", "send UIPlayerInfo ButtonInvite");
			// Set to true just before the gift request, so the last assertion shows that claiming
			// the gift resets it to false.
			NManagerRole.Instance.IsSinaInvite = true;
			s.Rpc("MtInviteGetGift", "send UIInviteFriend ButtonGetGift giftButtons1");
			// The button giftButtons1 sends giftNum 2.
			Assert.Contains("{ giftNum: 2 }", s.Rpcs("MtInviteGetGift")[0]);
			Assert.Equal("UIGetAnimailInfo", s.Top);
			Assert.Equal("You got Green Sprout!", GameSession.View<UIGetAnimailInfo>("UIGetAnimailInfo").label.text);
			Assert.False(NManagerRole.Instance.IsSinaInvite);
		}
	}

	[Fact]
	public void TheInviteListSendsTheFriendIdsAndCallsBack()
	{
		using (GameSession s = new GameSession().Login())
		{
			bool called = false;
			// Called directly rather than from a button; s.Until polls until the callback sets the
			// flag, and then the ids are checked in the order given, as repeated friendsIDs
			// fields.
			NRequest.RequestInviteList(new List<string> { "20002", "20003" }, () => called = true);
			s.Until(() => called);
			Assert.Contains("{ friendsIDs: \"20002\" friendsIDs: \"20003\" }", s.Rpcs("MtInviteList")[0]);
		}
	}

	[Fact]
	public void RewardsShowHowManyWait()
	{
		using (GameSession s = new GameSession().Login())
		{
			s.Rpc("MtShowRewards", "send UIPlayerInfo ButtonRewards");
			Assert.Equal("UIRewardsManage", s.Top);
			// The default data has two rewards waiting, shown as the label "2".
			Assert.Equal("2", GameSession.View<UIRewards>("UIRewardsManage").rewardNumLabel.text);
		}
	}

	[Fact]
	public void GettingARewardShowsItsResult()
	{
		// Set, text, the view left on top after OK, how many rewards are gone.
		var outcomes = new[]
		{
			new { set = (string)null, text = "Reward claimed!", top = "UIRewardsManage", got = 1 },
			new { set = "rewards-get-failed", text = "The reward could not be claimed.", top = "UIRushLevel", got = 0 },
			new { set = "rewards-get-bagfull", text = "Your animal bag is full.", top = "UIActorBag", got = 0 },
			new { set = "rewards-get-limit", text = "You cannot claim more rewards now.", top = "UIRushLevel", got = 0 },
		};
		foreach (var o in outcomes)
		{
			using (GameSession s = new GameSession(o.set).Login())
			{
				s.Rpc("MtShowRewards", "send UIPlayerInfo ButtonRewards");
				// Read after the rewards view opens, so only the claim below can change it.
				int rewards = NManagerRole.Instance.NewRewardNum;
				s.Rpc("MtGetRewards", "send UIRewardsManage ButtonGetReward");
				Assert.Contains("{ playerActivyId: 1 }", s.Rpcs("MtGetRewards")[0]);
				// Each case must show exactly its info text; OK is then pressed and the test waits
				// for the view named in top.
				Assert.Equal(o.text, s.Info());
				s.Do("send UIInfo ButtonOk");
				s.Until(() => s.Top == o.top);
				// Only a claimed reward lowers NewRewardNum by one and the label from 2 to 1;
				// failures leave the count and switch to the level map or the bag.
				Assert.Equal(rewards - o.got, NManagerRole.Instance.NewRewardNum);
				if (o.got == 1)
					Assert.Equal("1", GameSession.View<UIRewards>("UIRewardsManage").rewardNumLabel.text);
			}
		}
	}
}
