/*
 * Tests NManagerPlatform, NTalkingData and the analytics objects against the AndroidDevice fake: a
 * test sets answers for named Java calls, runs the game code, then reads the recorded calls or the
 * cached platform data. Reset runs both before and after each test, clearing the host, the device,
 * the manager and the private static device data, so no answer or cached channel carries into the
 * next test. Host.Step lets the messages the device sends back through UnitySendMessage reach
 * their helper object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using com.norbelio.ilovemt.proto.client;
using MiniJSON;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PlatformTests : IDisposable
{
	public PlatformTests() { Reset(); }
	public void Dispose() { Reset(); }

	static void Reset()
	{
		// Nulling _deviceData by reflection makes the next DeviceData read ask the device again;
		// without it, a channel set in one test would stay cached.
		Host.Reset();
		AndroidDevice.Reset();
		NManager.Instance.Close();
		typeof(NManagerPlatform).GetField("_deviceData", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	// The device reports another channel; NManagerPlatform asks again only once its cached data is dropped.
	static void Channel(int channelId)
	{
		AndroidDevice.Answer("activity.DeviceMessage", "{\"return\": {\"AppId\": \"100001\", \"ChannelId\": " + channelId + "}}");
		typeof(NManagerPlatform).GetField("_deviceData", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	static Dictionary<string, object> JsonArg(string key)
	{
		// Takes the last call made under the given key and parses its first argument as a JSON
		// object.
		return (Dictionary<string, object>)Json.Deserialize((string)AndroidDevice.Calls.Last(c => c.Key == key).Args[0]);
	}

	[Fact]
	public void DeviceDataComesFromAndroidAndItsChannelPicksThePlatform()
	{
		Assert.Equal("100001", NManagerPlatform.DeviceData.AppId);
		// The default answer from the device gives appId 100001 and a channel that maps to the LJ
		// platform.
		Assert.Equal(EPlatform.EP_AndroidLJ, NManagerPlatform.PlatformDefine());
		Channel(123);
		// A channel id that the mapping does not know gives EP_NoDefine.
		Assert.Equal(EPlatform.EP_NoDefine, NManagerPlatform.PlatformDefine());
	}

	[Fact]
	public void PlatformSignInAnswersThroughLoginResultAndAFailedOrBadResultReportsFailure()
	{
		List<bool> results = new List<bool>();
		NManagerPlatform.Instance.Login(ok => results.Add(ok));
		// The login result comes back as a message, so nothing is recorded until the host steps
		// once.
		Host.Step();
		Assert.Equal("10001", NManagerPlatform.LoginData.platform_user_id);
		Assert.Equal("auth-10001", NManagerPlatform.LoginData.auth_code);

		// A result of 0 means failure.
		AndroidDevice.Answer("activity.Login", "{\"send\": {\"object\": \"NPlatformHelper\", \"method\": \"LoginResult\", \"message\": {\"result\": 0}}}");
		NManagerPlatform.Instance.Login(ok => results.Add(ok));
		Host.Step();
		// A message that is not valid JSON is also reported as failure rather than throwing.
		AndroidDevice.Answer("activity.Login", "{\"send\": {\"object\": \"NPlatformHelper\", \"method\": \"LoginResult\", \"message\": \"not json\"}}");
		NManagerPlatform.Instance.Login(ok => results.Add(ok));
		Host.Step();
		Assert.Equal(new[] { true, false, false }, results);
	}

	[Fact]
	public void BackgroundAndForegroundEndAndRestartAnalytics()
	{
		_ = NManagerPlatform.Instance; // starts the analytics and the helper object that hears the two messages
		Assert.True(TalkingDataGA.Running);
		Assert.Equal("200800000", TalkingDataGA.ChannelId);
		// The device sends these two messages to the helper object, and each one takes effect only
		// after a host step.
		AndroidDevice.UnitySendMessage("NPlatformHelper", "EnterBackground", "");
		Host.Step();
		Assert.False(TalkingDataGA.Running);
		AndroidDevice.UnitySendMessage("NPlatformHelper", "EnterForeground", "");
		Host.Step();
		Assert.True(TalkingDataGA.Running);
	}

	[Fact]
	public void AnalyticsTakeTheAccountTypeFromTheChannelTableAndPairMissionBeginAndEnd()
	{
		NLoginData.serverid = 3;
		NTalkingData.SetAccount("42");
		// The analytics account is built from the current channel, so a second SetAccount is
		// needed after the channel changes.
		Assert.Equal(AccountType.ANONYMOUS, TDGAAccount.Current.Type); // the LJ channel is not in the table
		Channel(200800700);
		NTalkingData.SetAccount("42");
		Assert.Equal((AccountType)12, TDGAAccount.Current.Type);
		// The game server field is the login server id written as a string.
		Assert.Equal("3", TDGAAccount.Current.GameServer);

		TDGAMission.Sent.Clear();
		NTalkingData.MissionStartPveGame(15);
		// Ending a mission with Pause is sent as a failed mission with the reason appended, paired
		// under the same mission name as its start.
		NTalkingData.MissionEndPveGame(15, NTalkingData.EMissionPveType.Pause);
		Assert.Equal(new[] { "OnBegin PveGame-2-15", "OnFailed PveGame-2-15 Pause" }, TDGAMission.Sent);
	}

	[Fact]
	public void WebViewOpensWithTheScreenSizeAndCloses()
	{
		NManagerPlatform.Instance.ShowWebView("http://127.0.0.1:9000/notice", 0, -5, 329, 333);
		NManagerPlatform.Instance.CloseWebView();
		// The four given arguments are passed as they are, and the screen's 640 by 960 size is
		// added after them.
		Assert.Equal(new object[] { "http://127.0.0.1:9000/notice", 0, -5, 329, 333, 640, 960 }, AndroidDevice.Calls.Single(c => c.Key == "com.norbelio.util.NPlatform.ShowWebView").Args);
		Assert.Equal("com.norbelio.util.NPlatform.CloseWebView", AndroidDevice.Calls.Last().Key);
	}

	[Fact]
	public void RoleDataGoesOutAsJson()
	{
		NManagerRole.Instance.UserInfo = MtPlayerInfo.CreateBuilder().SetPkUserId(7).SetNickName("hero").SetLevel(9).Build();
		NLoginData.serverid = 2;
		NLoginData.serverName = "two";
		NManagerPlatform.Instance.RoleData();
		Dictionary<string, object> role = JsonArg("activity.RoleData");
		// The ids and the level go out as strings, and zoneId comes back as a long because
		// MiniJSON reads integers as long.
		Assert.Equal(new object[] { "7", "hero", "9", 2L, "two" }, new[] { role["roleId"], role["roleName"], role["roleLevel"], role["zoneId"], role["zoneName"] });
	}
}
