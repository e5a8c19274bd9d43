using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;

/// <summary>
/// Purchases paid on the device but not yet confirmed by the server. They are kept in a file until
/// the server confirms them, so a purchase survives a crash or a lost reply.
/// </summary>
public class NManagerStore : NManagerBase
{
	private List<object> _storeData = new List<object>();

	public static NManagerStore Instance
	{
		get
		{
			NManagerStore nManagerStore = NManagerBase.GetManagerByType(EManagerType.EMT_Store) as NManagerStore;
			if (nManagerStore == null)
			{
				nManagerStore = new NManagerStore();
				NManagerBase.SetManagerByType(EManagerType.EMT_Store, nManagerStore);
				nManagerStore.Init();
			}
			return nManagerStore;
		}
	}
	private NManagerStore() { }

	/// <summary>
	/// Drops the purchase with that order id or that data (a store receipt).
	/// </summary>
	public void ClearStoreData(string orderIdOrData)
	{
		_storeData.RemoveAll(data => (string)data == orderIdOrData || OrderId((string)data) == orderIdOrData);
		Save();
	}

	/// <summary>
	/// A payment the platform reports (a JSON object with its AppOrderId), kept until the server
	/// confirms that order.
	/// </summary>
	public void LJPayData(string payData)
	{
		Log.Info("LJPayData : {0}", payData);
		string orderId = OrderId(payData);
		if (orderId == null)
		{
			Log.Error("LJPayData has no order id!");
			return;
		}
		if (!_storeData.Contains(payData))
		{
			_storeData.Add(payData);
			Save();
		}
		// The server credits the order; it is dropped once the server has no incomplete order left.
		NRequest.LJPayQuery(orderId, done =>
		{
			if (done)
			{
				ClearStoreData(orderId);
			}
		});
	}

	// AppOrderId of a platform payment, orderId of a store purchase; null for other data.
	private static string OrderId(string data)
	{
		Dictionary<string, object> map = Json.Deserialize(data) as Dictionary<string, object>;
		if (map == null)
		{
			return null;
		}
		object orderId;
		if (map.TryGetValue("AppOrderId", out orderId) || map.TryGetValue("orderId", out orderId))
		{
			return orderId as string;
		}
		return null;
	}

	private void Init()
	{
		if (File.Exists(StorePath()))
		{
			_storeData = Json.Deserialize(File.ReadAllText(StorePath())) as List<object> ?? new List<object>();
		}
	}

	private void Save()
	{
		File.WriteAllText(StorePath(), Json.Serialize(_storeData));
	}

	private static string StorePath()
	{
		return string.Format("{0}/store.cfg", Application.persistentDataPath);
	}
}
