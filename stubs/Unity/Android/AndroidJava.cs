// Stand-in for UnityEngine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaException): every call goes to AndroidDevice.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		/// <summary>
		/// The arguments are ignored and no Java object is made, unlike Unity, which passes them to
		/// the Java constructor.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { AndroidDevice.Call(className, methodName, args, null); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)AndroidDevice.Call(className, methodName, args, typeof(ReturnType)); }
		public void CallStatic(string methodName, params object[] args) { AndroidDevice.Call(className, methodName, args, null); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return (ReturnType)AndroidDevice.Call(className, methodName, args, typeof(ReturnType)); }

		// UnityPlayer.currentActivity is the activity object; any other field is read from the device data.
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (FieldType)(object)new AndroidJavaObject(AndroidDevice.Activity);
			return (FieldType)AndroidDevice.Call(className, fieldName, new object[0], typeof(FieldType));
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
