// Stand-in for ShareSDK's Unity bridge (cn.sharesdk.unity3d.AndroidUtils): no share platforms here, so a callback is only logged.
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public class AndroidUtils
	{
		static AndroidUtils instance;

		public static AndroidUtils getInstance()
		{
			if (instance == null)
				instance = new AndroidUtils();
			return instance;
		}

		public void onActionCallback(string data) { Debug.Log("ShareSDK callback: " + data); }
	}
}
