// Stand-in for the TalkingData game analytics SDK: keeps what it is sent, in public static lists, instead of reporting it.
using System.Collections.Generic;
using System.Linq;

public static class TalkingDataGA
{
	public static bool Running;
	public static string AppId, ChannelId;
	public static readonly List<string> Events = new List<string>(); // "eventId key=value ..."

	public static void OnStart(string appId, string channelId)
	{
		AppId = appId;
		ChannelId = channelId;
		Running = true;
	}

	public static void OnEnd() { Running = false; }

	public static void OnEvent(string eventId, Dictionary<string, object> parameters)
	{
		// Where the SDK reports the event, this only appends one line to Events: the id, then each
		// key=value pair, joined by spaces, so OnEvent("buy", {item: sword}) records "buy
		// item=sword".
		Events.Add(string.Join(" ", new[] { eventId }.Concat(parameters.Select(p => p.Key + "=" + p.Value))));
	}
}

public enum AccountType
{
	ANONYMOUS = 0,
}

public sealed class TDGAAccount
{
	public static TDGAAccount Current;
	public string AccountId, GameServer, AccountName;
	public AccountType Type;
	public int Level;

	public static TDGAAccount SetAccount(string accountId)
	{
		Current = new TDGAAccount { AccountId = accountId };
		return Current;
	}

	public void SetAccountType(AccountType type) { Type = type; }
	public void SetGameServer(string gameServer) { GameServer = gameServer; }
	public void SetLevel(int level) { Level = level; }
	public void SetAccountName(string accountName) { AccountName = accountName; }
}

public static class TDGAMission
{
	public static readonly List<string> Sent = new List<string>(); // "OnBegin id", "OnCompleted id", "OnFailed id cause"

	public static void OnBegin(string missionId) { Sent.Add("OnBegin " + missionId); }
	public static void OnCompleted(string missionId) { Sent.Add("OnCompleted " + missionId); }
	public static void OnFailed(string missionId, string cause) { Sent.Add("OnFailed " + missionId + " " + cause); }
}

public static class TDGAItem
{
	public static readonly List<string> Sent = new List<string>(); // "item number price"

	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { Sent.Add(item + " " + itemNumber + " " + priceInVirtualCurrency); }
}

public static class TDGAVirtualCurrency
{
	public static readonly List<string> Sent = new List<string>(); // "amount reason"

	public static void OnReward(double virtualCurrencyAmount, string reason) { Sent.Add(virtualCurrencyAmount + " " + reason); }
}
