/*
 * Drives NContainerLobby's view stack: RunView in Replace, OverLayer and Back mode, the wait view,
 * delayed opens, queued next views, and the info and introduce popups. Prefab turns each path into
 * a fresh prefab whose class is UIInfo, UIIntroduce or Probe. Most views are Probes and record
 * their Open, Close and ReOpen messages in Probe.calls, which the constructor clears because it is
 * static and shared by all tests. Covered views move to layer 8 and return to layer 0 when they
 * are back on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game's view stack, run through a real lobby container whose prefabs come from Host.PrefabResolver.
[Collection("Engine")]
public class ViewTests
{
	// A view without a class of its own: it notes every message the container sends it.
	public class Probe : NViewBase
	{
		/// <summary>
		/// Static, so it collects the calls of every Probe instance in the order they happen.
		/// </summary>
		public static List<string> calls = new List<string>();

		public override void OpenPanel() { calls.Add(name + ".Open"); }
		public override void ClosePanel() { calls.Add(name + ".Close"); }
		public override void ReOpenPanel() { calls.Add(name + ".ReOpen"); }
	}

	NContainerLobby _lobby;

	public ViewTests()
	{
		Host.Reset();
		Host.ResourceRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		Host.PrefabResolver = Prefab;
		Probe.calls.Clear();
		// A new lobby is made after Host.Reset in each test, so the stack starts empty.
		_lobby = Host.CreatePlaceholder("Lobby", typeof(NContainerLobby)).GetComponent<NContainerLobby>();
	}

	// As the example's table does: the object carries the path's last part, and the class of that name.
	static UnityEngine.Object Prefab(string path)
	{
		// Takes the part after the last slash; a path without a slash is used whole, since
		// LastIndexOf returns -1.
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (name == "UIInfo")
			return Host.CreatePrefab(name, typeof(UIInfo));
		if (name != "UIIntroduce")
			return Host.CreatePrefab(name, typeof(Probe));
		GameObject prefab = Host.CreatePrefab(name, typeof(UIIntroduce));
		// The background gets a BoxCollider because the introduce layouts set its size, and the
		// layout test reads it.
		prefab.GetComponent<UIIntroduce>().bgGroup.AddComponent<BoxCollider>();
		return prefab;
	}

	/// <summary>
	/// The panelName the lobby keeps for the top view, or null if that entry is not a string.
	/// </summary>
	string Top() { return _lobby.CurrentViewData("panelName") as string; }

	[Fact]
	public void OverlayKeepsTheViewBelowOpenAndBackReopensOrOpensItByHowItCame()
	{
		_lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		GameObject below = _lobby.GameObjectByName("UIRushLevel");
		_lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIMail");
		// The view under an overlay is moved to layer 8.
		Assert.Equal(8, below.layer);
		_lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIRanking");
		Assert.Equal(new[] { "UIRushLevel.Open", "UIMail.Open", "UIRanking.Open" }, Probe.calls);

		Probe.calls.Clear();
		_lobby.RunView(EViewRunMode.EPRM_Back);
		// Back from an overlay closes the top and sends ReOpen to the overlay below, while going
		// back to the replaced view sends it Open again.
		Assert.Equal(new[] { "UIRanking.Close", "UIMail.ReOpen" }, Probe.calls);
		Assert.Equal(0, _lobby.GameObjectByName("UIMail").layer);

		Probe.calls.Clear();
		_lobby.RunView(EViewRunMode.EPRM_Back);
		Assert.Equal(new[] { "UIMail.Close", "UIRushLevel.Open" }, Probe.calls);
		Assert.Equal(0, below.layer);
		// UIMail is checked as gone only after a step.
		Host.Step();
		Assert.Null(Host.Find("UIMail"));
	}

	[Fact]
	public void PanelInvokeTimeDelaysTheOpen()
	{
		var data = new Dictionary<string, object> { { "PanelInvokeTime", 0.5f } };
		_lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIProfile", data);
		// 0.4 s is short of the 0.5 s delay and 0.6 s in total passes it; the key is then removed
		// from the very dictionary that was passed in.
		Host.Run(0.4f);
		Assert.Empty(Probe.calls);
		Host.Run(0.2f);
		Assert.Equal(new[] { "UIProfile.Open" }, Probe.calls);
		Assert.False(data.ContainsKey("PanelInvokeTime"));
	}

	[Fact]
	public void BackRunsTheQueuedNextPanelInsteadOfReopeningTheOneBelow()
	{
		_lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		var next = new Dictionary<string, object> { { "panelName", "UIShopGold" }, { "panelMode", EViewRunMode.EPRM_OverLayer } };
		// AddNextViewData attaches next to the level-up data, so Back opens UIShopGold as an
		// overlay instead of reopening UIRushLevel.
		var levelUp = NViewContainerBase.AddNextViewData(new Dictionary<string, object>(), next);
		_lobby.RunView(EViewRunMode.EPRM_OverLayer, "UIActorLevelUp", levelUp);
		Probe.calls.Clear();
		_lobby.RunView(EViewRunMode.EPRM_Back);
		Assert.Equal(new[] { "UIActorLevelUp.Close", "UIShopGold.Open" }, Probe.calls);
		Assert.Equal("UIShopGold", Top());
	}

	[Fact]
	public void WaitViewLiesOverTheTopAndCloseViewWaitTakesItAway()
	{
		_lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		_lobby.RunViewWait();
		Assert.Equal("UIWait", Top());
		// The wait view lies over the current view like an overlay, moving it to layer 8.
		Assert.Equal(8, _lobby.GameObjectByName("UIRushLevel").layer);
		_lobby.CloseViewWait();
		Assert.Equal("UIRushLevel", Top());
		// The replaced view under the wait view is opened again.
		Assert.Equal(new[] { "UIRushLevel.Open", "UIWait.Open", "UIWait.Close", "UIRushLevel.Open" }, Probe.calls);
	}

	[Fact]
	public void InfoShowsItsKeyedTextAndOkGoesBackThenRunsTheDelegate()
	{
		_lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		string topWhenRun = null;
		// 204 selects the text "Login failed."; the delegate records the top view, which shows
		// that OK went back before it ran.
		UIInfo.CreateInfo(204, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Shop, UIInfo.EButtonMode.EBM_Ok, () => topWhenRun = Top());
		UIInfo info = _lobby.ViewByName("UIInfo") as UIInfo;
		Assert.Equal("Login failed.", info._text.text);
		Assert.Equal("info_fail", info._sprite.spriteName);
		Assert.True(info._titleShop.activeSelf);
		Assert.False(info._titleInfo.activeSelf);

		info.SendMessage("ButtonOk");
		Assert.Equal("UIRushLevel", topWhenRun);
	}

	[Fact]
	public void IntroduceTakesEachCreateLayout()
	{
		_lobby.RunView(EViewRunMode.EPRM_Replace, "UIRushLevel");
		// Weak, top layout: the text sits at (0, 360, -6), OK and background are shown, the
		// collider is 1500 wide and the arrow is animating.
		UIIntroduce.CreateIntroduceWeak(204, new Rect(0.5f, 0, 10, 10), UIIntroduce.PosMode.POSMODE_TOP, true, () => { });
		UIIntroduce intro = _lobby.ViewByName("UIIntroduce") as UIIntroduce;
		Assert.Equal("Login failed.", intro.infoLabel.text);
		Assert.Equal(new Vector3(0, 360, -6), intro.infoGroup.transform.localPosition);
		Assert.True(intro.okButton.activeSelf && intro.bgGroup.activeSelf);
		Assert.Equal(1500f, intro.bgGroup.GetComponent<BoxCollider>().size.x);
		Assert.True(intro.jiantou.isPlaying);
		UIIntroduce.Close();

		// Bottom layout without OK: the background stays, and the collider is 3000 wide.
		UIIntroduce.CreateIntroduce(204, new Rect(0, 0, 10, 10), UIIntroduce.PosMode.POSMODE_BOTTOM, false);
		intro = _lobby.ViewByName("UIIntroduce") as UIIntroduce;
		Assert.False(intro.okButton.activeSelf);
		Assert.True(intro.bgGroup.activeSelf);
		Assert.Equal(3000f, intro.bgGroup.GetComponent<BoxCollider>().size.x);
		UIIntroduce.Close();

		bool done = false;
		// The in-game variant hides the background and puts the text at the given point; BtnClick
		// runs the callback and leaves UIRushLevel on top.
		UIIntroduce.CreateIntroduceInGame(204, false, new Vector3(1, 2, 3), () => done = true);
		intro = _lobby.ViewByName("UIIntroduce") as UIIntroduce;
		Assert.True(intro.okButton.activeSelf);
		Assert.False(intro.bgGroup.activeSelf);
		Assert.Equal(new Vector3(1, 2, 3), intro.infoGroup.transform.localPosition);
		intro.SendMessage("BtnClick");
		Assert.True(done);
		Assert.Equal("UIRushLevel", Top());
	}
}
