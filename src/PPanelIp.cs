/*
 * Start screen for choosing a server address from a popup list and entering platform and social
 * ids before going to the login scene. The ids start from the saved game config, or a random
 * number when empty, and are written back only when changed.
 */
using System;
using UnityEngine;

public class PPanelIp : MonoBehaviour
{
public UILabel _label;
public UIInput _platformInput;
public UIInput _socialInput;

string _platformId = string.Empty;
string _socialId = string.Empty;

void Start ()
{
	_label.text = NManagerNet.Instance.HostAndPort;
	var popupList = GetComponentInChildren<UIPopupList>();
	popupList.selection = _label.text;
	_platformId = NManagerGame.Instance.GameConfig.PlatformId;
	if(_platformId == string.Empty)
	{
		// Random.Range with ints excludes the maximum, so the id falls between 1 and 99999999.
		_platformId = UnityEngine.Random.Range (1, 100000000).ToString();
	}
	_platformInput.text = _platformId;

	_socialId = NManagerGame.Instance.GameConfig.SocialId; 
	if(_socialId == string.Empty)
	{
		_socialId = UnityEngine.Random.Range (1, 100000000).ToString();
	}
	_socialInput.text = _socialId;
}

void OnSelectionChange()
{
	var popupList = GetComponentInChildren<UIPopupList>();
	_label.text = popupList.selection;
}

void OnSubmitPlatform (string platformId)
{
	Log.Info ("OnSubmitPlatform : {0}", platformId);
	_platformId = platformId;
}

void OnSubmitSocial (string socialId)
{
	Log.Info ("OnSubmitSocial : {0}", socialId);
	_socialId = socialId;
}

void ButtonGo ()
{
	// An address with no colon gets port 9000, e.g. "host" becomes "host:9000".
	if(_label.text.Contains(":") == false)
	{
		_label.text += ":9000";
	}
	NManagerNet.Instance.HostAndPort = _label.text;
	NManagerScene.Instance.RunScene("SceneLogin");

	// Each changed id triggers its own config write, so changing both writes twice.
	if(_platformId != NManagerGame.Instance.GameConfig.PlatformId)
	{
		NManagerGame.Instance.GameConfig.PlatformId = _platformId;		
		NManagerGame.Instance.WriteClientConfig();
	}

	if(_socialId != NManagerGame.Instance.GameConfig.SocialId)
	{
		NManagerGame.Instance.GameConfig.SocialId = _socialId;		
		NManagerGame.Instance.WriteClientConfig();
	}
}

void UpdateVersion ()
{
}
}
