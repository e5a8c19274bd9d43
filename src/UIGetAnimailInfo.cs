/*
 * Panel showing an animal Card passed under "nviteAnimalData", with an option to share it.
 * OpenPanel shows the card's head sprite and a localized line with the animal's name, enables the
 * share button and shows pushobj. ButtonShow hands the share to the social manager. Inside that
 * callback it shows the share info, sends ShareInviteAnimal to the server, disables the button and
 * hides pushobj. It then posts the share text and link to Weibo and logs the outcome.
 */
using Google.ProtocolBuffers;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class UIGetAnimailInfo : NViewBase
{
    public UIImageButton _buttonShow;
    public UILabel label;
    public NUIActorSprite sprite;
    public GameObject pushobj;

    public override void OpenPanel()
    {
        base.OpenPanel();
        _buttonShow.Enable = true;
        Card animal = NContainerLobby.Instance.CurrentViewData("nviteAnimalData") as Card;
        sprite.SetActorHeadByName(animal.ResouceName);
        UIInviteFriend selfPanel = NContainerLobby.Instance.ViewByName("UIInviteFriend") as UIInviteFriend;
        string animalname = NManagerGame.PlayerAnimalName(animal.AnimalId.ToString());
        label.text = NLanguageManager.TextByKeyAndValue(161, animalname);
        pushobj.SetActive(true);

    }

    void ButtonOk()
    {
        NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIGetAnimailInfo");
    }

    void ButtonShow()
    {
        NTalkingData.OnEventShare("Animail", "ShareStart");
        Card animal = NViewContainerBase.Instance.CurrentViewData("nviteAnimalData") as Card;
        NSocialManager.Instance.SocialFunction(()=>
        {
            NTalkingData.OnEventShare("Animail", "ShareRequest");
            //玩家发表记录
            UIInfo.CreateShareInfo(true, null);
            //发送给服务器
            NRequest.ShareInviteAnimal();
            // Disabling here stops a second share while the panel stays open; OpenPanel enables
            // the button again.
            _buttonShow.Enable = false;
            pushobj.SetActive(false);
            NSocialManager.Instance.SendWeibo((response) =>
            {
                // A null response is logged as a failed post, and any non-null response as a
                // success.
                if (response != null)
                {
                    NTalkingData.OnEventShare("Animail", "ShareResultSuccess");
                }
                else
                {
                    NTalkingData.OnEventShare("Animail", "ShareResultFailed");
                }
            }, NManagerResource.Instance.SocialShareText(PConfig.EShareMessageType.ESMT_Animation), NManagerResource.Instance.SocialShareLinkUrl(PConfig.EShareMessageType.ESMT_Animation, animal.AnimalId));
        });
    }
}
