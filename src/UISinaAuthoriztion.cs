/*
 * Lets the user pick one of two bound accounts, each shown with the level and Rmb from the
 * MtBindingData view data. The two sprites act as a radio pair: the chosen one gets the on sprite,
 * the other the off sprite, and _panel_index records 1 or 2. Yes goes back and passes that index
 * to the Callback<int> stored as SinaAuthoriztionDelegate view data.
 */
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

public class UISinaAuthoriztion : NViewBase
{
	public UISprite panel_1;
	public UISprite panel_2;
	public UILabel Level_1;
	public UILabel Level_2;
	public UILabel userRmb_1; 
	public UILabel userRmb_2; 
	private MtBindingData accounts;
    /// <summary>
    /// Maps checked state to sprite names. It is cleared before refilling because Add throws on a
    /// duplicate key when the panel opens again.
    /// </summary>
    private Dictionary<bool, string> checkBoxDic = new Dictionary<bool, string>();
    private int _panel_index = 0;
	
	public override void OpenPanel()
	{
		base.OpenPanel ();
        init();
	}

    private void init()
    {
	    accounts = NViewContainerBase.Instance.CurrentViewData("SinaAuthoriztion") as MtBindingData;
		Level_1.text = string.Format("LV {0}",accounts.Level1);
		Level_2.text = string.Format("LV {0}",accounts.Level2);
		userRmb_1.text = accounts.Rmb1.ToString();
		userRmb_2.text = accounts.Rmb2.ToString();
        
        checkBoxDic.Clear();
        checkBoxDic.Add(true, "common_option_bgm_on");
        checkBoxDic.Add(false, "common_option_bgm_off");

        panel_1.spriteName = checkBoxDic[true];
        panel_2.spriteName = checkBoxDic[false];//refrash

		// Each opening selects the first account by default.
		_panel_index = 1;
    }

    private void ButtonYes()
    {
        Callback<int> onChosen = NViewContainerBase.Instance.CurrentViewData("SinaAuthoriztionDelegate") as Callback<int>;
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
        Log.Info("select index : {0}", _panel_index);
        onChosen(_panel_index);
    }

    private void ButtonClosePanel()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back,"UISinaAuthorization");
    }
	
	private void ButtonChangePanel_1()
    {
		_panel_index = 1;
        panel_1.spriteName = checkBoxDic[true];
        panel_2.spriteName = checkBoxDic[false];
    }

    private void ButtonChangePanel_2()
    {
		_panel_index = 2;
        panel_2.spriteName = checkBoxDic[true];
		panel_1.spriteName = checkBoxDic[false];
    }

}
