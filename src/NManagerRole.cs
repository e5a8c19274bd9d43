using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The player as the server last told it: player info, hearts, friends, rankings, waiting counters
/// and PVE progress. Friend point and gold changes go out as the events "EventTypeFriendPoint" and
/// "EventItemGold".
/// </summary>
public class NManagerRole : NManagerBase
{
	private MtPlayerInfo _userInfo = MtPlayerInfo.DefaultInstance;
	private MtHeartInfo.Builder _heart = MtHeartInfo.CreateBuilder();
	// Time the heart countdown was last brought up to date.
	private float _heartTime;
	// Ranked players' PVE progress by level id.
	private Dictionary<int, List<NPveFriendData>> _pveFriendMap = new Dictionary<int, List<NPveFriendData>>();

	// Social friends by social id.
	public Dictionary<string, Friend> FriendMap = new Dictionary<string, Friend>();
	public List<string> FriendV = new List<string>();
	public List<MtRankingsDetail> RankList = new List<MtRankingsDetail>();
	public List<MtWeekRankingsDetail> WeekRankList = new List<MtWeekRankingsDetail>();
	public List<RegisterAward> CheckList = new List<RegisterAward>();

	public int NewMailNum;
	public int NewRewardNum;
	public int NewBeInvite;
	public bool FirstReward;
	public bool IsZhaomu;
	public bool IsSinaInvite;
	public bool IsCheckGift;

	public static NManagerRole Instance
	{
		get
		{
			NManagerRole nManagerRole = NManagerBase.GetManagerByType(EManagerType.EMT_Role) as NManagerRole;
			if (nManagerRole == null)
			{
				nManagerRole = new NManagerRole();
				NManagerBase.SetManagerByType(EManagerType.EMT_Role, nManagerRole);
			}
			return nManagerRole;
		}
	}
	private NManagerRole() { }

	public MtPlayerInfo UserInfo
	{
		get { return _userInfo; }
		set { _userInfo = value; }
	}

	/// <summary>
	/// Setting it tells the friend point widgets even when the value is the same.
	/// </summary>
	public int FriendPoint
	{
		get { return _userInfo.FriendPoint; }
		set
		{
			ModifyUserInfo(builder => builder.FriendPoint = value, false);
			Messenger.Broadcast("EventTypeFriendPoint");
		}
	}

	/// <summary>
	/// Hearts come back one at a time up to the maximum; reading this counts the time passed since
	/// the server's figures.
	/// </summary>
	public MtHeartInfo.Builder Heart
	{
		get
		{
			RecoverHeart();
			return _heart;
		}
		set
		{
			_heart = value;
			_heartTime = Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// Runs the edit on a copy of the player info and stores the result; with isNotify a changed
	/// friend point or gold is broadcast.
	/// </summary>
	public static void ModifyUserInfo(Callback<MtPlayerInfo.Builder> modify, bool isNotify = true)
	{
		MtPlayerInfo oldInfo = Instance._userInfo;
		MtPlayerInfo.Builder builder = oldInfo.ToBuilder();
		modify(builder);
		Instance._userInfo = builder.Build();
		if (isNotify && oldInfo.FriendPoint != Instance._userInfo.FriendPoint)
		{
			Messenger.Broadcast("EventTypeFriendPoint");
		}
		if (isNotify && oldInfo.Gold != Instance._userInfo.Gold)
		{
			Messenger.Broadcast("EventItemGold");
		}
	}

	public static void SetRmb(int rmb)
	{
		ModifyUserInfo(builder => builder.Rmb = rmb);
	}

	public static void AddRmb(int rmb)
	{
		ModifyUserInfo(builder => builder.Rmb += rmb);
	}

	public static void SetGold(int gold)
	{
		ModifyUserInfo(builder => builder.Gold = gold);
	}

	public static void AddGold(int gold)
	{
		ModifyUserInfo(builder => builder.Gold += gold);
	}

	private void RecoverHeart()
	{
		int passed = (int)(Time.realtimeSinceStartup - _heartTime);
		if (passed <= 0)
		{
			return;
		}
		_heartTime += passed;
		if (_heart.Heart >= _heart.MaxHeart)
		{
			// Full: the countdown starts again once a heart is spent.
			_heart.NextHeartTime = _heart.HeartInterval;
			return;
		}
		int next = _heart.NextHeartTime - passed;
		while (next <= 0 && _heart.Heart < _heart.MaxHeart)
		{
			_heart.Heart++;
			next += _heart.HeartInterval;
		}
		_heart.NextHeartTime = _heart.Heart < _heart.MaxHeart ? next : _heart.HeartInterval;
	}

	// PVE progress, as the server keeps it in the player info.
	public int PveFinishID
	{
		get { return _userInfo.PveFinishId; }
	}

	public int PveFinishID2
	{
		get { return _userInfo.PveFinishId2; }
	}

	public int PveFinishID3
	{
		get { return _userInfo.PveFinishId3; }
	}

	/// <summary>
	/// The server lists every level the player may play; a level not listed gives a blank item.
	/// </summary>
	public PveItem PveItemById(int levelId)
	{
		foreach (PveItem item in _userInfo.PveItemList)
		{
			if (item.Id == levelId)
			{
				return item;
			}
		}
		return PveItem.CreateBuilder().SetId(levelId).Build();
	}

	public bool LevelIsUnlock(int levelId)
	{
		foreach (PveItem item in _userInfo.PveItemList)
		{
			if (item.Id == levelId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A level is over once it has been won with at least one star.
	/// </summary>
	public bool LevelIsOver(int levelId)
	{
		return PveItemById(levelId).StarCount > 0;
	}

	public void ClearPveFriendLevelData()
	{
		_pveFriendMap.Clear();
	}

	/// <summary>
	/// A ranked player with no level (id 0) has not played PVE and is left out.
	/// </summary>
	public void AddPveFriendLevelData(MtPveFriendLevelData data)
	{
		if (data.LevelId == 0)
		{
			return;
		}
		List<NPveFriendData> list;
		if (!_pveFriendMap.TryGetValue(data.LevelId, out list))
		{
			list = new List<NPveFriendData>();
			_pveFriendMap.Add(data.LevelId, list);
		}
		NPveFriendData friend = new NPveFriendData();
		friend.pkUserId = data.PkUserId;
		friend.playerCard = data.PlayerCard;
		list.Add(friend);
	}

	/// <summary>
	/// Null when nobody is on that level. Social ids and names come from the rank list, which the
	/// rankings reply stores after the levels.
	/// </summary>
	public List<NPveFriendData> PveFriendDataByLevelId(int levelId)
	{
		List<NPveFriendData> list;
		if (!_pveFriendMap.TryGetValue(levelId, out list))
		{
			return null;
		}
		foreach (NPveFriendData friend in list)
		{
			MtRankingsDetail detail = RankDetailByUserId(friend.pkUserId);
			if (detail != null)
			{
				friend.socialId = detail.SocialId;
				friend.name = detail.NickName;
			}
		}
		return list;
	}

	/// <summary>
	/// Empty when the player is not in the rank list.
	/// </summary>
	public string SocialIdByUserId(long userId)
	{
		MtRankingsDetail detail = RankDetailByUserId(userId);
		return detail == null ? string.Empty : detail.SocialId;
	}

	/// <summary>
	/// The name on the social network when the player is a social friend, otherwise the nickname.
	/// </summary>
	public string SocialNameByUserId(long userId)
	{
		Friend friend;
		if (FriendMap.TryGetValue(SocialIdByUserId(userId), out friend))
		{
			return friend.PlayerName;
		}
		MtRankingsDetail detail = RankDetailByUserId(userId);
		return detail == null ? string.Empty : detail.NickName;
	}

	private MtRankingsDetail RankDetailByUserId(long userId)
	{
		foreach (MtRankingsDetail detail in RankList)
		{
			if (detail.PkUserId == userId)
			{
				return detail;
			}
		}
		return null;
	}
}
