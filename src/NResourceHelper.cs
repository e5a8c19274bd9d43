using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;

public delegate void DelegateTexture(Texture texture);

/// <summary>
/// NManagerResource's worker in the scene: downloads the server list, the product list and
/// textures with WWW coroutines, and reads the saved game config.
/// </summary>
public class NResourceHelper : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LoadResource(string url)
	{
		StartCoroutine(DownloadTexture(url));
	}

	// A failed download pushes null, which NManagerResource logs.
	IEnumerator DownloadTexture(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		Texture2D texture = null;
		if (www.error == null)
		{
			texture = www.texture;
		}
		else
		{
			Log.Error("LoadResource {0} : {1}", url, www.error);
		}
		NManagerResource.Instance.PushResource(url, texture);
	}

	// ilovemt.cfg holds the MtConfigCheckResponse written after the last config check.
	public void LoadLocalConfig()
	{
		string localPath = string.Format("{0}/ilovemt.cfg", Application.persistentDataPath);
		if (File.Exists(localPath))
		{
			NManagerResource.Instance.PushLocalGameConfig(File.ReadAllBytes(localPath));
		}
	}

	public void LoadServerList(string url, Callback<bool> callback)
	{
		StartCoroutine(DownloadList(url, list => ServerList(list, callback)));
	}

	// A JSON array of objects named as the NServerInfo fields.
	void ServerList(List<object> list, Callback<bool> callback)
	{
		if (list == null)
		{
			callback(false);
			return;
		}
		// The list becomes the downloaded one, also when two downloads overlap.
		NManagerResource.Instance.ServerInfos.Clear();
		foreach (object item in list)
		{
			Dictionary<string, object> map = item as Dictionary<string, object>;
			NServerInfo info = new NServerInfo();
			info.gameserverid = Convert.ToInt32(map["gameserverid"]);
			info.gameservername = map["gameservername"] as string;
			info.gameserverip = map["gameserverip"] as string;
			info.gameserverurl = map["gameserverurl"] as string;
			info.port = Convert.ToInt32(map["port"]);
			info.status = Convert.ToInt32(map["status"]);
			info.index = Convert.ToInt32(map["index"]);
			NManagerResource.Instance.ServerInfos.Add(info);
		}
		callback(true);
	}

	public void LoadProductInfo(string url, Callback<object> callback)
	{
		StartCoroutine(DownloadList(url, list => ProductInfo(list, callback)));
	}

	// A JSON array of objects named as the NProductInfo fields, keyed by productId; the callback
	// gets the product map, or null when the download failed.
	void ProductInfo(List<object> list, Callback<object> callback)
	{
		if (list == null)
		{
			callback(null);
			return;
		}
		Dictionary<string, NProductInfo> products = new Dictionary<string, NProductInfo>();
		foreach (object item in list)
		{
			Dictionary<string, object> map = item as Dictionary<string, object>;
			NProductInfo info = new NProductInfo();
			info.rateId = Convert.ToInt32(map["rateId"]);
			info.productId = map["productId"] as string;
			info.price = map["price"] as string;
			info.priceName = map["priceName"] as string;
			info.point = Convert.ToInt32(map["point"]);
			info.gift = map["gift"] as string;
			info.type = Convert.ToInt32(map["type"]);
			products[info.productId] = info;
		}
		NManagerResource.Instance.MapProductInfos = products;
		callback(products);
	}

	// Downloads a JSON array; done gets null when the download or the JSON failed.
	IEnumerator DownloadList(string url, Callback<List<object>> done)
	{
		WWW www = new WWW(url);
		yield return www;
		List<object> list = www.error == null ? Json.Deserialize(www.text) as List<object> : null;
		if (list == null)
		{
			Log.Error("Download {0} error : {1}", url, www.error);
		}
		done(list);
	}
}
