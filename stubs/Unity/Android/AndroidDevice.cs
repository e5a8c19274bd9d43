// Stand-in for the Android side (not Unity API): answers each Java call from android.json and sends its messages back through UnitySendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class AndroidCall
	{
		public string Key;    // "class.method"; the activity's methods are "activity.method"
		public object[] Args;
	}

	// android.json maps "class.method" to {"return": value} and/or {"send": {"object", "method", "message"}};
	// a message that is a JSON object or array is sent as its JSON text. {"then": {"class.method": entry}} gives
	// later calls another answer (a session that a login opens). A method not listed throws, as a
	// missing Java method does.
	public static class AndroidDevice
	{
		public const string Activity = "activity";

		public static readonly List<AndroidCall> Calls = new List<AndroidCall>();

		static readonly Dictionary<string, JsonElement> data = Load();
		static readonly Dictionary<string, JsonElement> answers = new Dictionary<string, JsonElement>();

		static Dictionary<string, JsonElement> Load()
		{
			using (Stream stream = typeof(AndroidDevice).Assembly.GetManifestResourceStream("android.json"))
			using (JsonDocument doc = JsonDocument.Parse(stream, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }))
				return doc.RootElement.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.Clone());
		}

		// Answers a call with another entry (same form as in android.json), e.g. a refused sign-in or another channel.
		// Payments are refused: an answer for activity.Pay, or one that sends PayResult, is the tests' alone (AnswerPayment).
		public static void Answer(string key, string entryJson)
		{
			if (key == Activity + ".Pay" || entryJson.Contains("PayResult") || entryJson.Contains(Activity + ".Pay"))
				throw new ArgumentException("billing answers unpaid: no answer for " + key + " that pays");
			AnswerPayment(key, entryJson);
		}

		// For tests only (internal, seen by Tests): any answer, a paid bill too.
		internal static void AnswerPayment(string key, string entryJson)
		{
			using (JsonDocument doc = JsonDocument.Parse(entryJson))
				answers[key] = doc.RootElement.Clone();
		}

		// Back to the data file's answers, with no calls recorded.
		public static void Reset()
		{
			answers.Clear();
			Calls.Clear();
		}

		// UnityPlayer.UnitySendMessage: delivered as the next frame begins.
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			Host.nextFrame.Add(() =>
			{
				GameObject go = Host.Find(objectName);
				if (go == null)
					Debug.LogError("UnitySendMessage: object " + objectName + " not found");
				else
					go.SendMessage(methodName, message);
			});
		}

		internal static object Call(string className, string method, object[] args, Type returnType)
		{
			string key = className + "." + method;
			Calls.Add(new AndroidCall { Key = key, Args = args });
			JsonElement entry, value;
			if (!answers.TryGetValue(key, out entry) && !data.TryGetValue(key, out entry))
				throw new AndroidJavaException("java.lang.NoSuchMethodError: " + key);
			if (entry.TryGetProperty("send", out value))
				UnitySendMessage(value.GetProperty("object").GetString(), value.GetProperty("method").GetString(), Text(value.GetProperty("message")));
			if (entry.TryGetProperty("then", out value))
				foreach (JsonProperty later in value.EnumerateObject())
					answers[later.Name] = later.Value.Clone();
			if (returnType == null)
				return null;
			if (!entry.TryGetProperty("return", out value))
				return returnType.IsValueType ? Activator.CreateInstance(returnType) : null;
			return returnType == typeof(string) ? Text(value) : value.Deserialize(returnType);
		}

		static string Text(JsonElement value)
		{
			if (value.ValueKind == JsonValueKind.Null)
				return null;
			return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
		}
	}
}
