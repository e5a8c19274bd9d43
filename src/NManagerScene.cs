using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads scenes by name and keeps the data the running scene was started with.
/// </summary>
public class NManagerScene : NManagerBase
{
	private Dictionary<string, object> _sceneData = new Dictionary<string, object>();

	public static NManagerScene Instance
	{
		get
		{
			NManagerScene nManagerScene = NManagerBase.GetManagerByType(EManagerType.EMT_Scene) as NManagerScene;
			if (nManagerScene == null)
			{
				nManagerScene = new NManagerScene();
				NManagerBase.SetManagerByType(EManagerType.EMT_Scene, nManagerScene);
			}
			return nManagerScene;
		}
	}
	private NManagerScene() { }

	// The live data of the running scene; views may write to it.
	public Dictionary<string, object> CurrentSceneData()
	{
		return _sceneData;
	}

	public object CurrentSceneData(string key)
	{
		object value;
		_sceneData.TryGetValue(key, out value);
		return value;
	}

	public AsyncOperation RunScene(string sceneName)
	{
		Dictionary<string, object> sceneData = new Dictionary<string, object>();
		sceneData.Add("sceneName", sceneName);
		return RunScene(sceneData);
	}

	/// <summary>
	/// sceneData becomes the new scene's data. With "sceneLoadMode" "LoadLevelAsync" the scene loads in
	/// the background and the operation is returned; otherwise it loads at the next frame and the
	/// result is null.
	/// </summary>
	public AsyncOperation RunScene(Dictionary<string, object> sceneData)
	{
		_sceneData = sceneData;
		string sceneName = sceneData["sceneName"] as string;
		object loadMode;
		sceneData.TryGetValue("sceneLoadMode", out loadMode);
		Log.Info("RunScene {0} ({1})", sceneName, loadMode);
		if ((loadMode as string) == "LoadLevelAsync")
		{
			return Application.LoadLevelAsync(sceneName);
		}
		Application.LoadLevel(sceneName);
		return null;
	}

	/// <summary>
	/// The lobby is entered through the loading scene, which fetches the lobby's data first.
	/// </summary>
	public static void RunLobbyScene()
	{
		Dictionary<string, object> nextSceneData = new Dictionary<string, object>();
		nextSceneData.Add("sceneName", "SceneLobby");
		nextSceneData.Add("sceneLoadMode", "LoadLevelAsync");
		Dictionary<string, object> sceneData = new Dictionary<string, object>();
		sceneData.Add("sceneName", "SceneLoading");
		sceneData.Add("nextSceneData", nextSceneData);
		Instance.RunScene(sceneData);
	}
}
