/*
 * Keeps a stack of per-view data dictionaries and shows, hides or destroys panel prefabs under one
 * of three parent objects as views are replaced, overlaid or backed out of. Panels are either
 * instantiated at once into _viewMap, or registered by path with a loaded prefab in _viewPathMap
 * and instantiated on first lookup through ViewByName. RunView pushes and pops _runViewDataList
 * entries, each given a "panelName" and "panelMode", and the top entry names the current view for
 * CurrentView and CurrentViewData. Opening moves a panel to layer 0 and nearer on z and sends it
 * OpenPanel, while closing sends ClosePanel and then hides or destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NViewContainerBase : MonoBehaviour
{
/// <summary>
/// ECS_InvokingPanel is held while an open waits on a delayed Invoke; see OpenViewByName.
/// </summary>
public enum EContainerState : int
{
	ECS_None = 0,
	ECS_InvokingPanel = 1,
}

public GameObject _panelParent;
public GameObject _panelTopParent;
public GameObject _panelBottomParent;

EContainerState _state = EContainerState.ECS_None;


/// <summary>
/// Instantiated panels, keyed by their GameObject name with any "(Clone)" suffix stripped.
/// </summary>
Dictionary<string, NViewBase> _viewMap = new Dictionary<string, NViewBase>();
/// <summary>
/// Path-registered panels keyed by registration name; entries stay after their instance is
/// destroyed, so the prefab can be instantiated again.
/// </summary>
Dictionary<string, PanelInfo> _viewPathMap = new Dictionary<string, PanelInfo>();
/// <summary>
/// View history, where the last element is the current view; Awake pushes a placeholder entry so
/// the list is not empty before the first RunView.
/// </summary>
protected List<Dictionary<string, object> > _runViewDataList = new List<Dictionary<string, object>>();
/// <summary>
/// Z of the most recently opened panel: each open subtracts 20 and each close adds 20, so from
/// -0.001 the first view sits at -20.001 and an overlay on it at -40.001.
/// </summary>
protected float _viewZorder = -0.001f;

// SINGLETON
protected static NViewContainerBase _instance = null;
public static NViewContainerBase Instance { get { return _instance; } }


public void Awake()
{
	// A second container only logs an error and still replaces the instance, so the latest Awake
	// wins.
	if(_instance != null)
	{
		Log.Error("EViewContainerBase has awake! please check!");
	}
	_instance = this;
	// The placeholder gives Replace and Back a top entry to read; unless a panel is registered
	// under that name, closing it finds no object and does nothing.
	AddCurrentViewData(EViewRunMode.EPRM_Init, "PanelInitName***", null);
}

public void Start()
{
}

public void OnDestroy()
{
	_viewMap.Clear();
	_viewPathMap.Clear();
	
	_instance = null;
	Resources.UnloadUnusedAssets();
	GC.Collect();
}

/// <summary>
/// Appends nextViewData to the end of the "nextPanelData" chain and returns the root, e.g. calling
/// with (A, B) then (A, C) gives A→B→C. Back runs a link after closing the view whose entry holds
/// it, so each link needs "panelMode" and "panelName".
/// </summary>
public static Dictionary<string, object> AddNextViewData(Dictionary<string, object> rootViewData, Dictionary<string, object> nextViewData)
{
	var preViewData = rootViewData;
	var next = new object();
	while(preViewData.TryGetValue("nextPanelData", out next))
	{
		preViewData = preViewData["nextPanelData"] as Dictionary<string, object>;
	}
	preViewData.Add("nextPanelData", nextViewData);
	return rootViewData;
}

/// <summary>
/// Lazy registration: loads the prefab now but instantiates it only when ViewByName first asks for
/// it. A name already registered is ignored, and a missing prefab is logged yet still stored.
/// </summary>
public void RegisterViewBaseByPerfabPath(string name, string path, Vector3 initPos, EViewAnchorSide side  = EViewAnchorSide.EAS_CENTER)
{
	if(!_viewPathMap.ContainsKey(name))
	{
		var info = new PanelInfo();
		info.panelname = name;
		info.panelpos = initPos;
		info.panelpath = path;
		info.side = side;
		var obj = Resources.Load(path) as GameObject;
		if(obj == null)
		{
			Debug.LogError("RegisterViewBaseByPerfabPath obj is null! name = " + name);
		}
		info.panelObj = obj;
		_viewPathMap.Add(name, info);
	}
}

/// <summary>
/// Eager registration: name is the resource path, and the instance is made, parented and added to
/// _viewMap now. Any failure, such as a missing prefab or missing NViewBase, is logged and returns
/// null.
/// </summary>
public GameObject RegisterViewBaseByPerfabPath(string name, Vector3 local_pos, EViewAnchorSide side  = EViewAnchorSide.EAS_CENTER)
{
	try
	{
		var panelObj = Resources.Load(name) as GameObject;
		var panelInstance = GameObject.Instantiate(panelObj) as GameObject;
		// Unity names instances after the prefab plus "(Clone)"; stripping it makes the map key
		// the prefab's own name.
		var index = panelInstance.name.IndexOf("(Clone)");
		if(index != -1)
		{
			panelInstance.name = panelInstance.name.Substring(0, index);
		}
		RegisterViewBase(panelInstance.GetComponent<NViewBase>(), local_pos, this, side);
		Resources.UnloadUnusedAssets();
		return panelInstance;
	}
	catch(Exception e)
	{
		Log.Error("RegisterViewByPerfabPath : {0} error : {1}!", name, e.Message);
		return null;
	}
}

/// <summary>
/// Parents the panel by anchor side, falling back to _panelParent when the top or bottom parent is
/// unassigned, then resets local position and scale. A duplicate name is logged and the panel is
/// left unparented and unregistered.
/// </summary>
protected void RegisterViewBase(NViewBase panel, Vector3 local_pos, NViewContainerBase cb, 
                               EViewAnchorSide anchorside  = EViewAnchorSide.EAS_CENTER)
{
	if(!_viewMap.ContainsKey(panel.gameObject.name))
	{
		_viewMap.Add(panel.gameObject.name, panel);
		if(anchorside == EViewAnchorSide.EAS_BOTTOM && _panelBottomParent)
			panel.gameObject.transform.parent = _panelBottomParent.transform;
		else if(anchorside == EViewAnchorSide.EAS_TOP && _panelTopParent)
			panel.gameObject.transform.parent = _panelTopParent.transform;
		else
			panel.gameObject.transform.parent = _panelParent.transform;
		panel.gameObject.transform.localPosition = local_pos;
		panel.gameObject.transform.localScale = new Vector3(1, 1, 1);
	}
	else
	{
		Log.Error("this View {0} has loaded!", panel.gameObject.name);
	}
}

/// <summary>
/// Returns a live panel, instantiating a path-registered one on demand. The new instance is stored
/// under its stripped object name, so later lookups hit _viewMap only when that matches the
/// registered name; unknown names give null.
/// </summary>
public NViewBase ViewByName(string name)
{
	if(_viewMap.ContainsKey(name))
	{
		return _viewMap[name];
	}
	else if(_viewPathMap.ContainsKey(name))
	{
		var panelInfo = _viewPathMap[name];
		var panelInstance = GameObject.Instantiate(panelInfo.panelObj) as GameObject;
		var index = panelInstance.name.IndexOf("(Clone)");
		if(index != -1)
		{
			panelInstance.name = panelInstance.name.Substring(0, index);
		}
		RegisterViewBase(panelInstance.GetComponent<NViewBase>(), _viewPathMap[name].panelpos, this, panelInfo.side);
		return panelInstance.GetComponent<NViewBase>();
	}
	return null;
}

public GameObject GameObjectByName(string name)
{
	var panel = ViewByName(name);
	if(panel)
	{
		return panel.gameObject;
	}
	return null;
}

/// <summary>
/// Only z changes; x and y of the local position are kept.
/// </summary>
protected void GameObjectZorder(GameObject gameObject, float zorder)
{
	var position = gameObject.transform.localPosition;
	position.z = zorder;
	gameObject.transform.localPosition = position;
}

/// <summary>
/// Target of the delayed Invoke: clears the waiting state and opens whatever the top entry names at
/// that moment, not the name first passed.
/// </summary>
void InvokeOpenView()
{
	_state = EContainerState.ECS_None;
	var panelName = CurrentViewData("panelName") as string;
	OpenViewByName(panelName);
}

void OpenViewByName(string panelName)
{
	// A "PanelInvokeTime" key on the top entry defers the open by that many seconds; the key is
	// removed first so the deferred call opens at once instead of waiting again.
	if(TryCurrentViewDataKey("PanelInvokeTime"))
	{
		var invokeTime = CurrentViewData("PanelInvokeTime");
		var invokeSeconds = (float)System.Convert.ToDouble(invokeTime);
		Log.Info("RunView InvokeOpaneView " + panelName + ", invokeTime:" + invokeSeconds.ToString());
		RemoveCurrentViewDataKey("PanelInvokeTime");
		_state = EContainerState.ECS_InvokingPanel;
		Invoke("InvokeOpenView", invokeSeconds);
		return;
	}
	// Opening during a wait is only logged; the open still goes ahead.
	if(_state == EContainerState.ECS_InvokingPanel) 
	{ 
		Log.Error("please, containerView isInvokingView, don't open other view, {0}", panelName);
	}

	var panel = GameObjectByName(panelName);
	if(panel)
	{
		NGUITools.SetLayer(panel, 0);
		panel.SetActive(true);
		_viewZorder -= 20;
		GameObjectZorder(panel, _viewZorder);
		Log.Info("View zOrder : {0}", _viewZorder);
		panel.SendMessage("OpenPanel");
		Log.Info("SendMessage finish!");
	}
}

void CloseViewByName(string panelName)
{
	if(_viewPathMap.ContainsKey(panelName)) 	// 不常用的UI界面关闭之后 直接回收掉
	{
		// Destroyed panels are dropped from _viewMap so the next ViewByName builds a fresh
		// instance from the kept prefab.
		_viewZorder += 20;
		var panel = GameObjectByName(panelName);
		panel.SendMessage("ClosePanel");
		GameObject.Destroy(panel);
		_viewMap.Remove(panelName);
		Resources.UnloadUnusedAssets();
	}
	else 	// 常用的界面不回收
	{
		var panel = GameObjectByName(panelName);
		if(panel)
		{
			// Kept panels are only moved to layer 8 and remain active.
			NGUITools.SetLayer(panel, 8);
			_viewZorder += 20;
			panel.SendMessage("ClosePanel");
		}
	}
}

public GameObject CurrentViewObject()
{
	var panelName = CurrentViewData("panelName") as string;
	return GameObjectByName(panelName);
}

public NViewBase CurrentView()
{
	var panelName = CurrentViewData("panelName") as string;
	return ViewByName(panelName);
}

/// <summary>
/// Reads a key from the top entry; an empty list or a missing key is logged and gives null.
/// </summary>
public object CurrentViewData(string key)
{
	try
	{
		var viewData = _runViewDataList[_runViewDataList.Count - 1];
		return viewData[key];
	}
	catch
	{
		Log.Error("CurrentViewData {0} error!", key);
		return null;
	}
}

/// <summary>
/// Updates the newest entry that already holds key, searching from the top down; it never adds a
/// key, so a key found nowhere is only logged.
/// </summary>
public void UpdateViewData(string key, object value)
{
	try
	{
		var updateSuccess = false;
		for(var i = _runViewDataList.Count - 1; i >= 0; --i)
		{
			if(_runViewDataList[i].ContainsKey(key))
			{
				var viewData = _runViewDataList[i];
				viewData[key] = value;
				updateSuccess = true;
				break;
			}
		}
		if(!updateSuccess) Log.Error("UpdateViewData {0} error!", key);
	}
	catch
	{
		Log.Error("CurrentViewData {0} error!", key);
	}
}

/// <summary>
/// Remove ignores a missing key; only an empty list reaches the catch.
/// </summary>
public void RemoveCurrentViewDataKey(string key)
{
	try
	{
		var viewData = _runViewDataList[_runViewDataList.Count - 1];
		viewData.Remove(key);
	}
	catch(Exception E)
	{
		Log.Error("TryCurrentViewDataKey (key:{0}) error {1}!", key, E.Message);
	}
}

public bool TryCurrentViewDataKey(string key)
{
	try
	{
		var viewData = _runViewDataList[_runViewDataList.Count - 1];
		return viewData.ContainsKey(key);
	}
	catch(Exception E)
	{
		Log.Error("TryCurrentViewDataKey (key:{0}) error {1}!", key, E.Message);
		return false;
	}
}

/// <summary>
/// No guard here: an empty list throws.
/// </summary>
public Dictionary<string, object> CurrentViewData()
{
	return _runViewDataList[_runViewDataList.Count - 1];
}

protected void RemoveCurrentViewData()
{
	try
	{
		_runViewDataList.RemoveAt(_runViewDataList.Count - 1);
	}
	catch
	{
		Log.Error("RemoveCurrentViewData error!");
	}
}

/// <summary>
/// Keys already present in viewData win over runMode and newPanelName.
/// </summary>
protected void AddCurrentViewData(EViewRunMode runMode, string newPanelName, Dictionary<string, object> viewData)
{
	if(viewData == null)
	{
		viewData = new Dictionary<string, object>();
	}
	if(!viewData.ContainsKey("panelName"))
	{
		viewData.Add("panelName", newPanelName);
	}
	if(!viewData.ContainsKey("panelMode"))
	{	
		viewData.Add("panelMode", runMode);
	}
	_runViewDataList.Add(viewData);
}

public void RunView(Dictionary<string, object> panelData)
{
	// panelData must hold "panelMode" and "panelName"; a missing key throws.
	var runMode = (EViewRunMode)(int)panelData["panelMode"];
	var newPanelName = panelData["panelName"] as string;
	RunView(runMode, newPanelName, panelData);
}

public virtual void RunView(  EViewRunMode runMode, string newViewName = "", 
                              Dictionary<string, object> panelData = null)
{

	Log.Info("RunView -------runMode:{0}, newViewName:{1}", runMode, newViewName);
	switch (runMode)
	{
		// Replace closes the current view before pushing and opening the new one, so only the new
		// view stays shown.
		case EViewRunMode.EPRM_Replace:
		{
			var prePanelName = CurrentViewData("panelName") as string;
			if(prePanelName != null)
			{
				CloseViewByName(prePanelName);
			}
			AddCurrentViewData(runMode, newViewName, panelData);
			OpenViewByName(newViewName);
			break;
		}
		// OverLayer hides the current view by moving it to layer 8 without sending ClosePanel, so
		// it keeps its entry and state for Back.
		case EViewRunMode.EPRM_OverLayer:
		{
			var preObj = CurrentViewObject();
			if(preObj)
			{
				NGUITools.SetLayer(preObj, 8);
			}
			var curPanel = CurrentViewData("panelName") as String;
			if(curPanel == newViewName)
			{
				Log.Error("##### View {0} is runing, pls look it!", newViewName);
			}
			AddCurrentViewData(runMode, newViewName, panelData);
			OpenViewByName(newViewName);
			break;
		}
		// Back reads the chained data before popping, because the entry holding it is removed with
		// the closed view.
		case EViewRunMode.EPRM_Back:
		{
			Dictionary<string, object> nextPanelData = null;
			if(TryCurrentViewDataKey("nextPanelData")) 
			{
				nextPanelData = CurrentViewData("nextPanelData") as Dictionary<string, object>;
			}
			var curPanelName = CurrentViewData("panelName") as String;
			// If the top entry has no name, nothing is closed or popped.
			if(curPanelName != null)
			{
				CloseViewByName(curPanelName);
				RemoveCurrentViewData();
			}
			if(nextPanelData != null)
			{
				RunView(nextPanelData);
			}
			else // 默认allback总是返回到当前显示的页面
			{
				var preRunPanelName = CurrentViewData("panelName") as string;
				if(preRunPanelName != null)
				{
					var preRunMode = (EViewRunMode)(int)CurrentViewData("panelMode");
					// A Replace view was closed when covered, so it is opened again, lowering z by
					// another 20; an overlaid one was only moved to layer 8, so it returns to
					// layer 0 and is sent ReOpenPanel.
					if(preRunMode == EViewRunMode.EPRM_Replace)
					{
						OpenViewByName(preRunPanelName);
					}
					if(preRunMode == EViewRunMode.EPRM_OverLayer)
					{
						var panel = GameObjectByName(preRunPanelName);
						NGUITools.SetLayer(panel, 0);
						Log.Info("ReOpenView {0} before!", panel.name);
						ViewByName(preRunPanelName).SendMessage("ReOpenPanel");
						Log.Info("ReOpenView end!");
					}
				}
			}
			break;
		}
		case EViewRunMode.EPRM_Init:
		{
			Log.Error("Don't run this EViewRunMode.EPRM_Init");
			break;
		}
		default:
		{
			break;
		}
	}
}

/// <summary>
/// Shows UIWait as an overlay that CloseViewWait pops with Back; Back closes whatever is on top, so
/// a view pushed in between would be closed instead.
/// </summary>
public virtual void RunViewWait()
{
	RunView(EViewRunMode.EPRM_OverLayer, "UIWait", null);
}

public virtual void CloseViewWait()
{
	RunView(EViewRunMode.EPRM_Back, String.Empty, null);
}


/// <summary>
/// Turns touch input on or off for UICamera's current event handler; a failure, such as no handler,
/// is logged.
/// </summary>
public void CameraTouch(bool used = true)
{
	try
	{
		var cameraTouch = UICamera.eventHandler;
		Log.Info("UICameraTouch : {0} --",  cameraTouch);
		cameraTouch.useTouch = used;
	}
	catch(Exception e)
	{
		Log.Error("UICamerauseTouch Error : {0}", e.Message);
	}
}

public void SetSpriteName<T>(T t, string val)
{
	SetObjectPropertyValue<T>(t, "spriteName", val);
}

/// <summary>
/// Looks the property up on the declared type T, not the runtime type, and returns false when no
/// property of that name exists.
/// </summary>
public bool SetObjectPropertyValue<T>(T t, string property_name, object val)
{
	Type ttype = typeof(T);
	var pinfo = ttype.GetProperty(property_name);
	if (pinfo == null)
		return false;
	pinfo.SetValue(t, val, null);
	return true;
}
}
