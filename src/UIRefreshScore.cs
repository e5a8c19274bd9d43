using com.norbelio.ilovemt.proto.client;
using UnityEngine;

/// <summary>
/// Result screen that counts the score up to the value passed as RefreshScore.
/// </summary>
public class UIRefreshScore : NViewBase
{
    public NNumberAnimation score;
    public UIImageButton _ButtonShare;

    public override void OpenPanel()
    {
        base.OpenPanel();

        NLevelAssist.Instance.leveluiShow.uiBackGround.SetActive(true);

        NManagerAudio.EasyPlay("lb_x");

        // This throws if RefreshScore is missing or is not a boxed int.
        score.TargetNumber = (int)NViewContainerBase.Instance.CurrentViewData("RefreshScore");

    }

    // Shares the new high score once the Sina account is logged in; the button is then off.
    void ButtonShare()
    {
        NSocialManager.Instance.SocialFunction(delegate()
        {
            UIInfo.CreateShareInfo(true, null);
            NRequest.ShareRefreshScore();
            DisableButtonShare();
        });
    }

    /// <summary>
    /// 没有红钻状态
    /// </summary>
    public void DisableButtonShare()
    {
        _ButtonShare.Enable = false;
    }
}
