/*
 * Loading-screen container: registers UIInfo lazily, then starts the scene stored as
 * "nextSceneData". For SceneLobby it first requests the rank list, loading the lobby only on
 * success and falling back to SceneLogin on failure.
 */
using System.Collections.Generic;
using UnityEngine;

public class  NViewContainerLoading : NViewContainerBase
{
private AsyncOperation _loadingOperation;

void Awake()
{
	base.Awake();
	RegisterViewBaseByPerfabPath("UIInfo", "Prefabs/UI/Lobby/UIInfo", Vector3.zero, EViewAnchorSide.EAS_CENTER);
}

void Start()
{
	base.Start();
	var nextSceneData = NManagerScene.Instance.CurrentSceneData("nextSceneData") as Dictionary<string, object>;
	if((nextSceneData["sceneName"] as string) == "SceneLobby")
	{
		NRequest.NetRankList((ans) =>
		{
			if(ans)
			{
				Log.Info("response ranklist data success ...");
				_loadingOperation = NManagerScene.Instance.RunScene(nextSceneData);
			}
			else
			{
				Log.Error("response ranklist data failed...");
				NManagerScene.Instance.RunScene("SceneLogin");
			}
		});
	}
	else
	{
		_loadingOperation = NManagerScene.Instance.RunScene(nextSceneData);
	}
}

public static NViewContainerLoading Instance
{
	// Casts the shared base instance; gives null when that instance is another container type.
	get { return _instance as NViewContainerLoading; }
}

}
