/*
 * Turns a server response code into the client's reaction. HandleNetError first lets
 * HandlePassPack pick up any pass award carried in a two-part reply with code 0. It then switches
 * on the code to show a localized error box, whose callback usually reloads the login scene. Any
 * nonzero code is reported to TalkingData with the call name. When a case both was handled and
 * asked for it, the shared net data is cleared and NManager closed, and the return value tells the
 * caller whether the code was consumed here.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using System;
using com.norbelio.ilovemt.proto.common;
using com.norbelio.ilovemt.proto.client;

public class NNetErrorImpl : IHandleNetError
{
    /// <summary>
    /// Runs on every HandleNetError call, before the switch. Only code 0 with exactly two results
    /// is read: the second entry is parsed as MtPassInform and its AwardsNum is pushed to
    /// NManagerGame, so replies with another code or count are ignored.
    /// </summary>
    public void HandlePassPack(int code, NRpcParams results)
    {
        if (code == 0 && results.Count == 2)
        {
            Log.Info("HandlePassPack ---->");
            MtPassInform passInform = MtPassInform.ParseFrom(results[1]);
            NManagerGame.PushInform(passInform.AwardsNum);
        }
    }

    public bool HandleNetError(int code, string name, NRpcParams results)
    {
        HandlePassPack(code, results);
        // handled is the return value, and true means the code was handled here. The default branch
        // clears it so the caller handles the code.
        bool handled = true;
        // Set by the cases that end the session; together with handled it decides, after the
        // switch, whether the common data is cleared and NManager closed.
        bool isClearData = false;
        //code异常处理
        switch (code)
        {
            case 1100:
                isClearData = true;
                // The first result holds the lock details. Below 60 the unlock time goes as one
                // value to key 421; otherwise it is split into its quotient and remainder by 60
                // for key 420, so 125 gives 2 and 5.
                MtLockAccount lockInfo = MtLockAccount.ParseFrom(results[0]);
                string time = String.Empty;
                if (lockInfo.UnlockTime < 60)
                    time = NLanguageManager.TextByKeyAndValue(421, lockInfo.UnlockTime);
                else
                    time = NLanguageManager.TextByKeyAndValue(420, (lockInfo.UnlockTime/60), (lockInfo.UnlockTime%60));
                string content = NLanguageManager.TextByKeyAndValue(6000004,time);
                UIInfo.CreateNetErrorInfo(content,
                    () =>
                    {
                        NManagerGame.ReloadSceneLogin();
                    });
                break;
            // Sets no data clearing; the box's callback asks the server for the player package
            // again.
            case 996:
                UIInfo.CreateNetErrorInfo2(70,
                    () =>
                    {
                        NRequest.NetPlayerPackage();
                    });
                break;
            case 1102:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(411,
                       () =>
                       {
                           NManagerGame.ReloadSceneLogin();
                       });
                break;
            case 1101:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(410,
                            () =>
                            {
                                // The guest token is emptied and the config written before the
                                // reload, so the next login starts without the old token.
                                NManagerGame.Instance.GameConfig.GuestToken = string.Empty;
                                NManagerGame.Instance.WriteClientConfig();
                                NManagerGame.ReloadSceneLogin();
                            });
                break;
            case 995:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(108,
                        () =>
                        {
                            // The device's channel id goes into the query string, and the login
                            // scene is reloaded before the browser is opened.
                            string url = string.Format("http://copycheck.example/gotoilovemt?c={0}", NManagerPlatform.DeviceData.ChannelId);
                            NManagerGame.ReloadSceneLogin();
                            UnityEngine.Application.OpenURL(url);
                        });
                break;
            case 100:
                UIInfo.CreateNetErrorInfo(6100004);
                break;
            case 200:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(6100005,
                           () =>
                           {
                               NManagerGame.ReloadSceneLogin();
                           });
                break;
            case 11:
                UIInfo.CreateNetErrorInfo(6100006);
                break;
            //原有badcode处理
            case 997:
                UIInfo.CreateNetErrorInfo(6000000, null);
                break;
            case 998:
                UIInfo.CreateNetErrorInfo(6000001, null);
                break;
            case 999:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(6000002, () => 
                    {
                        NManagerGame.ReloadSceneLogin();
                    });
                break;
            // This session-ending case runs the login scene through NManagerScene.RunScene instead
            // of ReloadSceneLogin.
            case 1:
                isClearData = true;
                UIInfo.CreateNetErrorInfo(6000003, 
                    () => 
                    {
                        NManagerScene.Instance.RunScene("SceneLogin");
                    });
                break;
            case 5:
                UIInfo.CreateNetErrorInfo(6100002, null);
                break;
            case 2:
                UIInfo.CreateNetErrorInfo(6100001, null);
                break;
            case 4:
                UIInfo.CreateNetErrorInfo(6100003, null);
                break;
            case 3:
                UIInfo.CreateNetErrorInfo(6100000, null);
                break;
            case (int)RpcErrorCode.TIMEOUT:
            case (int)RpcErrorCode.INVALID_PROTOCOL:
            case (int)RpcErrorCode.UNKNOWN:
                // For these three codes the call name picks the reaction. A failed MtSyncPower is
                // dropped with no message, yet still counts as handled, and clears no data.
                if (name == "MtSyncPower")
                    break;
                else if (name == "MtGameOverLevel" || name == "MtGameOver")
                {
                    // The request still in flight is captured now so the Yes button can hand that
                    // same object to ResetRpcRequest; No reloads login instead. Neither path
                    // clears data.
                    var request = NManagerNet.Instance.SendingRequest();
                    Log.Info("request ... {0}, {1}, {2}", request.args.Count, request.timeout, request.isHasHeader);
                    UIYesOrNo.CreateInfo(190, 
                        ()=>
                        {
                            Log.Info("YES ....");
                            NManagerNet.Instance.ResetRpcRequest(request);
                        }, 
                        ()=>
                        {
                            Log.Info("NO ...");
                            NManagerGame.ReloadSceneLogin();
                        });
                }
                else
                {
                    isClearData = true;
                    // Any other call shows the text of key 1 followed by the numeric code in
                    // parentheses, then clears data and reloads login.
                    string dynamicCode = string.Format("{0}({1})", NLanguageManager.TextByKeyAndValue(1), code);
                    UIInfo.CreateNetErrorInfo(dynamicCode, ()=>
                        {
                            NManagerGame.ReloadSceneLogin();
                        });
                }
                break;
            default:
                // Returning false leaves the code to the caller. Code 0 lands here without an
                // error log.
                handled = false;
                if (code != 0)
                {
                    Log.Error("Net Error : {0}", code);
                }
                break;
        }
        //打点记录错误信息
        if (code != 0)
        {
            // Code 0 is never reported. Asterisks and dots are stripped from the call name before
            // it becomes the event's key.
            NTalkingData.OnEventNetError(code, name.Replace("*", string.Empty).Replace(".", string.Empty));
        }

        // Only handled cases ever set isClearData, so the default branch never triggers clearing.
        if (handled && isClearData)
        {
            Log.Info("net has error! so clear data");
            NManagerNet.Instance.ClearCommonData();
            NManager.Instance.Close();
        }

        return handled;
    }
}
