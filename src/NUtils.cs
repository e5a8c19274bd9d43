/*
 * Hashes text with MD5 and calls Java methods on Android through Unity's JNI wrappers: static
 * methods by class name, methods of the current activity, and methods of a newly built Java
 * object. Each wrapper is released by its using block once the call returns.
 */
using System.Text;
using UnityEngine;

public static class NUtils
{
	/// <summary>
	/// Lower-case hex MD5 of the text's UTF-8 bytes.
	/// </summary>
	public static string MD5(string text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
		return System.Convert.ToHexStringLower(hash);
	}

	public static void CallAndroidStaticFunc(string javaClass, string method, params object[] args)
	{
		using (AndroidJavaClass javaObject = new AndroidJavaClass(javaClass))
		{
			javaObject.CallStatic(method, args);
		}
	}

	public static void CallAndroidActivityFunc(string method, params object[] args)
	{
		using (AndroidJavaObject activity = CurrentActivity())
		{
			activity.Call(method, args);
		}
	}

	public static T CallAndroidActivityFunc<T>(string method, params object[] args)
	{
		using (AndroidJavaObject activity = CurrentActivity())
		{
			return activity.Call<T>(method, args);
		}
	}

	/// <summary>
	/// A new Java object is made with its no-argument constructor on each call, so nothing set on
	/// it lasts to the next call.
	/// </summary>
	public static void CallAndroidInstanceFunc(string javaClass, string method, params object[] args)
	{
		using (AndroidJavaObject javaObject = new AndroidJavaObject(javaClass))
		{
			javaObject.Call(method, args);
		}
	}

	public static T CallAndroidInstanceFunc<T>(string javaClass, string method, params object[] args)
	{
		using (AndroidJavaObject javaObject = new AndroidJavaObject(javaClass))
		{
			return javaObject.Call<T>(method, args);
		}
	}

	/// <summary>
	/// Reads UnityPlayer's static currentActivity field; the callers' using blocks release the
	/// returned reference.
	/// </summary>
	private static AndroidJavaObject CurrentActivity()
	{
		using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			return player.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
}
