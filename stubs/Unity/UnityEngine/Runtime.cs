// Stand-in for UnityEngine: Time, Debug, Application, Screen, Resources, Handheld and the attributes, all backed by Host.
using System;
using System.IO;

namespace UnityEngine
{
	// Simulated: the values move only when Host steps a frame.
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get { return (float)Host.time; } }
		public static float realtimeSinceStartup { get { return (float)Host.time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("[W] " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("[E] " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("[E] " + exception); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public static class Application
	{
		public static string persistentDataPath { get { return Host.PersistentDataPath; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		// The scene is loaded at the start of the next frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.pendingScene = name;
			Host.pendingLoad = new AsyncOperation();
			return Host.pendingLoad;
		}
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
	}

	public static class Resources
	{
		static readonly string[] Extensions = { ".txt", ".bytes", ".xml", ".json" };

		// A file under Host.ResourceRoot comes back as a TextAsset; anything else is asked of Host.PrefabResolver.
		public static Object Load(string path)
		{
			string file = Locate(path);
			if (file != null)
			{
				return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
			}
			Object found = Host.PrefabResolver != null ? Host.PrefabResolver(path) : null;
			GameObject go = found as GameObject;
			if (go != null && !go.asset && go.transform.parent == null)
			{
				// A loaded prefab is an asset: it leaves the scene and its behaviours stop running.
				Host.roots.Remove(go);
				go.asset = true;
			}
			return found;
		}

		static string Locate(string path)
		{
			if (Host.ResourceRoot == null)
			{
				return null;
			}
			string full = Path.Combine(Host.ResourceRoot, path);
			foreach (string ext in Extensions)
			{
				if (File.Exists(full + ext))
				{
					return full + ext;
				}
			}
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
			{
				return f;
			}
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		public static void UnloadAsset(Object assetToUnload) { }
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3,
	}

	public static class Handheld
	{
		// No video here: the call is logged and counts as played.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("PlayFullScreenMovie " + path);
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
