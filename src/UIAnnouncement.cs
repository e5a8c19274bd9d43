/*
 * Announcement panel that shows the announcement URL in a native web view sized to the panel. On
 * close it removes the web view, goes back from this view and shows the login button of the
 * UILoginOperation view.
 */
using UnityEngine;

public class UIAnnouncement : NViewBase
{

	public override void OpenPanel ()
	{
		base.OpenPanel ();
		
		int x=0,y=-5,width=494,height=500;
		float currentScreenWidth=960f,currentScreenHeight=640f;
		UIRoot root = NGUITools.FindInParents<UIRoot>(base.gameObject);
		// The scale is screen width over the 960 design width, and is used for all four values.
		float screenWidthRatio=(float)Screen.width/currentScreenWidth;
		
		// On a 1920-wide screen the ratio is 2, giving width 988, height 1000, x 0 and y -10; the
		// int casts truncate toward zero.
		int owidth = (int)(screenWidthRatio*width);
		int oheight = (int)(screenWidthRatio*height);
		int ox = (int)(x*screenWidthRatio);
		int oy = (int)(y*screenWidthRatio);
		Log.Info("x : {0}, y : {1}, width : {2}, height : {3}, root.manualHeight : {4}", ox, oy, owidth, oheight, root.manualHeight);
		NManagerPlatform.Instance.ShowWebView(NCymevelData.GetAnnounceMentURL(),ox,oy,owidth,oheight);
	}

	void ButtonClose()
	{
		NManagerPlatform.Instance.CloseWebView();
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIAnnouncement");
		
		UILoginOperation ui = NViewContainerBase.Instance.ViewByName("UILoginOperation") as UILoginOperation;
		ui.ShowLoginButton(0);
    }
}
