/*
 * Lets the player redeem an activation code. OnSubmit stores the input text, OnEnterCode checks it
 * locally, and a valid code is sent as an MtActiveCode request while a wait view is shown.
 * NetEnterCode closes the wait view, clears the stored code and the input label, and shows a
 * message chosen by the response status. Status 0 also calls the mail request from the dialog's
 * callback. The stored code is the state these three methods share, and OpenPanel resets it to
 * empty.
 */
using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using Google.ProtocolBuffers;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class UIChangeCode : NViewBase
{
    public UIInput playerSignature;

    /// <summary>
    /// Last submitted input; it is empty until OnSubmit runs after opening, and again after each
    /// server reply.
    /// </summary>
    string enteredCode;

    public override void OpenPanel()
    {
        enteredCode = string.Empty;
    }

    void ButtonClosePanel()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIChangeCode");
    }

    void OnEnterCode()
    {
        // Checks run in order: empty input, then length, then Chinese characters. Each failing
        // check shows its own info message and sends nothing.
        if (enteredCode != string.Empty)
        {
            // The length must be exactly 8, so a 7- or 9-character code shows message 1138 before
            // the character check runs.
            if (enteredCode.Length.Equals(8))
            {
                //匹配中文
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]");
                // The regex matches one character in the CJK unified ideograph range, so a single
                // such character anywhere in the code rejects it.
                if (reg.IsMatch(enteredCode))
                {
                    UIInfo.CreateInfo(1137, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
                }
                else
                {
                    playerSignature.text = enteredCode;
                    MtActiveCodeRequest.Builder request = MtActiveCodeRequest.CreateBuilder();
                    request.SetActiveCode(this.enteredCode);
                    NManagerNet.Instance.SendMessage("MtActiveCode",
                        new NetCallbackMessage(NetEnterCode), request.Build());
                    // The wait view stays up until NetEnterCode closes it.
                    NContainerLobby.Instance.RunViewWait();
                }
            }
            else
            {
                UIInfo.CreateInfo(1138, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
            }
        }
        else
        {
            UIInfo.CreateInfo(1126, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose);
        }
    }

    void OnSubmit(string content)
    {
        enteredCode = content;
    }

    void NetEnterCode(NRpcParams results)
    {
        NContainerLobby.Instance.CloseViewWait();
        enteredCode = string.Empty;
        playerSignature.label.text = string.Empty;
        MtActiveCodeResponse response = MtActiveCodeResponse.ParseFrom(results[0]);

        // Statuses 1, 2, 3, 4 and 6 each map to their own text; 5 and any other value fall through
        // to the last branch.
        if (response.Status.Equals(0))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1123"), UIInfo.ESpriteMode.ESM_Ok, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok,
                () =>        {
                    NRequest.ShowMailRequest();
                });
        }
        else if (response.Status.Equals(1))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1139"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
        else if (response.Status.Equals(2))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1141"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
        else if (response.Status.Equals(3))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1140"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
        else if (response.Status.Equals(4))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1142"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
        else if (response.Status.Equals(6))
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1143"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
        else
        {
            UIInfo.CreateInfo(NLanguageManager.Instance.TextByKeyAndValue("1134"), UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok);
        }
    }
}
