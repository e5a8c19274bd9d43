/*
 * Panel with a background texture loaded from Resources on open. One button overlays the diamond
 * shop, and the close button backs out of this panel.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class UIFirstReward : NViewBase
{
    public UITexture texBg;

    void OpenPanel()
    {
        texBg.mainTexture = Resources.Load("Texture/NoAtlas/chongzhi") as Texture;
    }

    void CloesePanel()
    {
        texBg.material = null;
        texBg = null;
    }

    void ButtonEvent()
    {
        NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShopDiamond");
    }

    void ButtonClose()
    {
        NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIFirstReward");
    }
}
