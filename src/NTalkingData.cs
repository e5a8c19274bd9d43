/*
 * Wraps the TalkingData analytics SDK in static calls so the game can report session start and
 * end, account details, currency and item events, missions and custom events. Most methods build
 * their SDK call inside a lambda and pass it to OnHandle, which catches and logs any exception
 * instead of letting it reach the caller. SetLevel and SetAccountName only take effect after
 * SetAccount has stored an account. Pay, login and register tracking goes to the Android AppCpa
 * SDK through NUtils bridge calls instead of TalkingDataGA.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NTalkingData
{
    /// <summary>
    /// Assigned only in SetAccount and null until then.
    /// </summary>
    private static TDGAAccount _account;

    /// <summary>
    /// Java class name used for the static AppCpa calls made through NUtils.
    /// </summary>
    private static string kAppCpaName = "com.tendcloud.appcpa.TalkingDataAppCpa";

    /// <summary>
    /// Any exception from the callback is logged with its message and stack trace rather than
    /// rethrown.
    /// </summary>
    private static void OnHandle(Callback callback)
    {
        try
        {
            callback();
        }
        catch (Exception e)
        {
            Log.Error("TalkingData Error : {0}, {1}", e.Message, e.StackTrace);
        }
    }

    public static void OnStart()
    {
        OnHandle(()=>
        {
            Log.Info("TalkingData OnStart >>>"); 
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", NManagerPlatform.DeviceData.ChannelId.ToString());
        });
    }

    public static void OnEnd()
    {
        OnHandle(() => 
        {
            Log.Info("TalkingData OnEnd <<<");
            TalkingDataGA.OnEnd();
        });
    }

    /// <summary>
    /// Registers the account with TalkingData, then derives its type from the device's channel id
    /// and records the game server.
    /// </summary>
    public static void SetAccount(string accountId)
    {
        OnHandle(()=>
        {
            _account = TDGAAccount.SetAccount(accountId);
            int channelId = NManagerPlatform.DeviceData.ChannelId;
            // The channel id is searched for in the table below; the index of the match plus 11 is
            // cast to AccountType, so index 0 gives 11 and the last entry, index 11, gives 22.
            AccountType accountType = AccountType.ANONYMOUS;
            int[] channelIds = new int[]
            {
            200800400,
            200800700,
            200800600,
            200800500,
            200800800,
            200800200,
            200802300,
            100802300,
            100800200,
            100800300,
            100802400,
            100802500
            };
            for (int i = 0; i < channelIds.Length; i++)
            {
                if (channelIds[i] == channelId)
                {
                    accountType = (AccountType)(11 + i);
                    break;
                }
            }
            // With no match the type stays ANONYMOUS; this is logged as an error but still set on
            // the account.
            if (accountType == AccountType.ANONYMOUS)
            {
                Log.Error("SetAccountType not find!");
            }
            _account.SetAccountType(accountType);
            _account.SetGameServer(NLoginData.serverid.ToString());
        });
    }

    public static void SetLevel(int level)
    {
        OnHandle(() => 
        { 
            // Calls made before SetAccount has stored an account are skipped.
            if (_account != null)
            {
                _account.SetLevel(level);
            }
        });
    }

    public static void SetAccountName(string name)
    {
        OnHandle(() => 
        { 
            if (_account != null)
            {
                _account.SetAccountName(name);
            }
        });
    }

    public static void OnReward(double currency,string reason)
    {
        OnHandle(()=>
        {
            TDGAVirtualCurrency.OnReward(currency, reason);
        });
    }
    
    public static void OnPurchase(string item,int itemNumber,double currency)
    {
        OnHandle(() => 
        {
             TDGAItem.OnPurchase(item, itemNumber, currency);
        });                          
    }

    /// <summary>
    /// Forwards to the AppCpa SDK rather than TalkingDataGA; the log line shows the amount before
    /// AppCpaOnPay scales it.
    /// </summary>
    public static void OnPay(string userId, string orderId, int amount)
    {
        OnHandle(() => 
        {
            Log.Info("TalkingData: userId:{0}, orderId:{1}, amount:{2}", userId, orderId, amount);
            AppCpaOnPay(userId, orderId, amount);
        });        
    }

    public static void MissionStartPveGame(int levelId)
    {
        OnHandle(()=>
        {
            // The id has the form PveGame-2-level, so level 7 gives PveGame-2-7; MissionEndPveGame
            // builds the same string, so a start and an end with the same level refer to one
            // mission.
            string missionId = string.Format("{0}-{1}", "PveGame-2", levelId);
            Log.Info("missionId start : {0}", missionId);
            TDGAMission.OnBegin(missionId);
        });
    }

    public enum EMissionPveType
    {
        Pause,
        Success,
        Failed,
    }
    public static void MissionEndPveGame(int levelId, EMissionPveType missPveType)
    {
        OnHandle(()=>
        {
            string missionId = string.Format("{0}-{1}", "PveGame-2", levelId);
            Log.Info("missionId end : {0}", missionId);
            // Pause and Failed both end the mission as failed and differ only in the reason text,
            // while Success completes it.
            if (missPveType == EMissionPveType.Pause)
            {
                TDGAMission.OnFailed(missionId, "Pause");
            }
            if (missPveType == EMissionPveType.Failed)
            {
                TDGAMission.OnFailed(missionId, "Failed");
            }
            if (missPveType == EMissionPveType.Success)
            {
                TDGAMission.OnCompleted(missionId);
            }
        });
    }

    public static void MissionStartGame()
    {
        OnHandle(() => 
        {
            TDGAMission.OnBegin("Game");
        });
    }

    public static void MissionSuccessGame()
    {
        OnHandle(()=>
        {
            TDGAMission.OnCompleted("Game");
        });
    }

    public static void MissionFailedGame()
    {
        OnHandle(() => 
        {
            // The reason sent here is the lowercase text pause.
            TDGAMission.OnFailed("Game", "pause");
        });
    }

    public static void OnEventNetError(int error, string name)
    {
        OnHandle(()=>
        {
            // The event carries one entry keyed by the call name with the code as a string value,
            // so each call name appears as its own key under NetError.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(name, error.ToString());
            TalkingDataGA.OnEvent("NetError", data);
        });
    }
    
    public static void OnEventGuide(int index)
    {
        OnHandle(() => 
        {
            string guideKey = "newGuideIndex";
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(guideKey, index.ToString());
            TalkingDataGA.OnEvent("UserGuide", data);
        });
    }

    public static void OnEventLogin(string type)
    {
        OnHandle(()=>
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("loginStep", type);
            TalkingDataGA.OnEvent("Login", data);
        });
    }

    public static void OnEventShare(string sharePoint, string step)
    {
        OnHandle(()=>
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("shareStep", step);
            // The event name is the share point with Share appended, so Daily gives DailyShare.
            TalkingDataGA.OnEvent(sharePoint+"Share", data);
        });
    }

    public static void OnEventButton(string type)
    {
        OnHandle(()=>
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("buttonType", type);
            TalkingDataGA.OnEvent("Button", data);
        });
    }
    
    public static void OnEventOpenPanel(string type)
    {
        OnHandle(() => 
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("panelType", type);
            TalkingDataGA.OnEvent("Panel", data);
        });
    }

    #region AppCpa

    /// <summary>
    /// This and the other AppCpa methods call NUtils directly, outside OnHandle.
    /// </summary>
    public static void AppCpaInit()
    {
        NUtils.CallAndroidActivityFunc("AppcpaInit");
    }

    public static void AppCpaOnLogin(string accountId)
    {
        NUtils.CallAndroidStaticFunc(kAppCpaName, "onLogin", accountId);
    }

    public static void AppCapOnRegister(string accountId)
    {
        NUtils.CallAndroidStaticFunc(kAppCpaName, "onRegister", accountId);
    }

    //初始金额缩成放大100被
    private static void AppCpaOnPay(string userId, string orderId, int amount)
    {
        // An amount of 6 is therefore sent as 600, together with the currency code CNY.
        amount = amount * 100;
        NUtils.CallAndroidStaticFunc(kAppCpaName, "onPay", userId, orderId, amount, "CNY");
    }
    #endregion
    
}
