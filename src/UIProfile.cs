/*
 * Fills its labels once on open from the MtRankingsDetail stored as view data under "UIProfile",
 * and Close goes back.
 */
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// A ranked player's profile: name, level, best score and signature.
/// </summary>
public class UIProfile : NViewBase
{
	public UILabel _labelName;
	public UILabel _labelLevel;
	public UILabel _labelScore;
	public UILabel _labelSignature;

	public override void OpenPanel()
	{
		base.OpenPanel();
		// The view data must hold an MtRankingsDetail under this key, since `as` gives null for
		// anything else.
		MtRankingsDetail detail = NViewContainerBase.Instance.CurrentViewData("UIProfile") as MtRankingsDetail;
		_labelName.text = detail.NickName;
		_labelLevel.text = "LV:" + detail.PlayerLevel.ToString();
		_labelScore.text = detail.HighScore.ToString();
		_labelSignature.text = detail.Signature;
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
	}
}
