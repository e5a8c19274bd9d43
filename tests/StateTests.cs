/*
 * Exercises NManagerRole and NManagerResource directly, with no login: the role's user info and
 * its FriendPoint event, the heart widget's timer and the item shop's level filter. Each test
 * starts from Host.Reset, a new temporary persistent-data folder and a closed NManager. Dispose
 * closes NManager again before deleting the folder, so files written under PersistentDataPath go
 * with it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using com.norbelio.ilovemt.proto.client;

// The player's state and the widgets that show them, each manager started afresh.
[Collection("Engine")]
public class StateTests : IDisposable
{
	/// <summary>
	/// A new folder name for each test instance, taken from a GUID, so repeated runs never share
	/// files.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "state" + Guid.NewGuid().ToString("N"));

	public StateTests()
	{
		Host.Reset();
		Host.ResourceRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		Directory.CreateDirectory(dir);
		Host.PersistentDataPath = dir;
		// Close runs after PersistentDataPath points at the new folder, so the test begins from a
		// manager without loaded state.
		NManager.Instance.Close();
	}

	public void Dispose()
	{
		NManager.Instance.Close();
		Directory.Delete(dir, true);
	}

	[Fact]
	public void ModifyUserInfoChangesTheRoleAndTheListenerHearsIt()
	{
		int heard = 0;
		Messenger.AddListener("EventTypeFriendPoint", () => heard++);
		NManagerRole.ModifyUserInfo(builder => builder.FriendPoint = 30);
		Assert.Equal(30, NManagerRole.Instance.UserInfo.FriendPoint);
		Assert.Equal(1, heard);
		// Told only when asked to and when the value changed.
		NManagerRole.ModifyUserInfo(builder => builder.FriendPoint = 31, false);
		NManagerRole.ModifyUserInfo(builder => builder.Gold = 5);
		Assert.Equal(1, heard);
		Assert.Equal(31, NManagerRole.Instance.UserInfo.FriendPoint);
	}

	[Fact]
	public void HeartGroupsShowHeartsAndFriendPointAndFollowItsEvent()
	{
		NManagerRole.Instance.UserInfo = MtPlayerInfo.CreateBuilder().SetFriendPoint(12).Build();
		NManagerRole.Instance.Heart = MtHeartInfo.CreateBuilder().SetHeart(3).SetMaxHeart(5).SetNextHeartTime(90).SetHeartInterval(300);
		NPhysicalStrengthGroups groups = Host.CreatePlaceholder("Hearts", typeof(NPhysicalStrengthGroups)).GetComponent<NPhysicalStrengthGroups>();
		Host.Step();
		// With 3 of 5 hearts the slider reads 3 / 5 = 0.6, and 90 s to the next heart shows as
		// 01:30.
		Assert.Equal("3", groups._strengthLabel.text);
		Assert.Equal("01:30", groups._timeLabel.text);
		Assert.Equal(0.6f, groups._slider.sliderValue, 3);
		Assert.Equal("12", groups._friendLabel.text);
		// One heart back after 90 s, the next one counting down from 300 s.
		Host.Run(100f);
		Assert.Equal("4", groups._strengthLabel.text);
		// After 100 s the heart came back at 90 s, leaving 300 - 10 = 290 s, shown as 04:50; only
		// the prefix is checked because frame timing shifts the last digit.
		Assert.StartsWith("04:5", groups._timeLabel.text);
		// Setting FriendPoint updates the label with no step in between, through the event the
		// widget follows.
		NManagerRole.Instance.FriendPoint = 20;
		Assert.Equal("20", groups._friendLabel.text);
	}

	[Fact]
	public void ItemShopListsTheItemsUnlockedAtThePlayersLevel()
	{
		Dictionary<int, MtItemInfo> items = new Dictionary<int, MtItemInfo>();
		foreach (int[] item in new[] { new[] { 1, 1 }, new[] { 2, 5 }, new[] { 3, 6 }, new[] { 4, 0 } })
		{
			items.Add(item[0], MtItemInfo.CreateBuilder().SetId(item[0]).SetUnlockLevel(item[1]).Build());
		}
		NManagerResource.Instance.ItemMap = items;
		NManagerRole.Instance.UserInfo = MtPlayerInfo.CreateBuilder().SetLevel(5).Build();
		// Level 5 unlocks items 1 (unlock level 1) and 2 (unlock level 5); item 3 needs level 6,
		// and item 4, with unlock level 0, is left out too.
		Assert.Equal(new List<int> { 1, 2 }, NManagerResource.Instance.ItemShop());
	}
}
