/*
 * Drives the game from a console: Main sets up the scenes from an optional --data folder and loads
 * the first runnable scene. It then turns each input line into a word list and hands it to Run,
 * stepping one frame after every command. Commands reach scene objects by name through Find, and
 * act on them through SendMessage, widget setters or reflection (Call, Invoke, Bind, Convert).
 * Every command runs inside Safely, so a bad line prints an error and the loop carries on. Show
 * prints the view stack and every visible label and sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

// The host: loads the first scene, then reads one command a line from standard input and steps a frame after each.
// The screen (show, call results, callbacks, errors) goes to standard output; the game's log to standard error.
public static class Program
{
	/// <summary>
	/// Methods declared on one class level only, private ones included; Answers walks the base
	/// classes itself, so each level is checked once.
	/// </summary>
	const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	static void Main(string[] args)
	{
		// The folder is the word after --data; a trailing --data with nothing after it passes
		// null.
		int at = Array.IndexOf(args, "--data");
		Scenes.Setup(at >= 0 && at + 1 < args.Length ? args[at + 1] : null);
		string first = Start();
		if (first != null)
			Safely(() => Host.LoadScene(first));
		Safely(Host.Step);
		// When input comes from a file or pipe, each command is echoed, so the output reads as a
		// transcript.
		bool echo = Console.IsInputRedirected;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			List<string> words = Split(line);
			// Blank lines and lines whose first word starts with # are skipped without stepping a
			// frame.
			if (words.Count == 0 || words[0].StartsWith("#"))
				continue;
			if (echo)
				Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit")
				break;
			Safely(() => Run(words));
			Safely(Host.Step);
		}
		Console.Out.Flush();
		Environment.Exit(0); // the game's network threads do not hold the process
	}

	// The first line: which scenes this build can run, and where it starts.
	static string Start()
	{
		List<string> have = new List<string>(), missing = new List<string>();
		// Each row pairs a short scene name (column 0) with a class name (column 1); a row is
		// runnable only when Scenes.Game finds that class.
		for (int i = 0; i < Scenes.List.GetLength(0); i++)
		{
			if (Scenes.Game(Scenes.List[i, 1]) != null)
				have.Add(Scenes.List[i, 0]);
			else
				missing.Add(Scenes.List[i, 1] + " (" + Scenes.List[i, 0] + ")");
		}
		string not = missing.Count == 0 ? "" : "; not in this build yet: " + string.Join(", ", missing);
		if (have.Count == 0)
			Console.WriteLine("Start: no scene can run in this build" + not + "; an empty scene, where call works");
		else
			Console.WriteLine("Start: scenes " + string.Join(", ", have) + not + "; starting in " + have[0]);
		// Null when nothing can run; Main then skips LoadScene and still steps a frame.
		return have.FirstOrDefault();
	}

	static void Safely(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			// Reflection wraps an invoked method's own exception in TargetInvocationException, so
			// the inner one is the message shown.
			Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			Console.WriteLine("error: " + inner.Message);
			// ArgumentException is how Run reports a bad command, so only other exceptions also go
			// to the game's log with their stack.
			if (!(inner is ArgumentException))
				Debug.LogException(inner);
		}
	}

	// One typed line, then a frame, as the loop below runs it (tests drive the start through this).
	public static void Command(string line)
	{
		Run(Split(line));
		Host.Step();
	}

	static void Run(List<string> w)
	{
		// Minimum word count including the command: send, type and check need an object and a
		// value, call and wait one argument, and any other command needs none.
		int need = w[0] == "send" || w[0] == "type" || w[0] == "check" ? 3 : w[0] == "call" || w[0] == "wait" ? 2 : 1;
		if (w.Count < need)
			throw new ArgumentException("too few words for " + w[0]);
		switch (w[0])
		{
			case "send":
				GameObject go = Object(w[1]);
				// SendMessage alone would quietly do nothing for a method no component has; this
				// check turns that into an error line.
				if (!Answers(go, w[2]))
					throw new ArgumentException("nothing on " + w[1] + " answers " + w[2]);
				if (w.Count > 3)
					go.SendMessage(w[2], (object)Find(w[3]) ?? w[3]);
				else
					go.SendMessage(w[2]);
				break;
			case "type":
				// Words after the object are rejoined with single spaces; quote the text to keep
				// other spacing.
				string text = string.Join(" ", w.Skip(2));
				UIInput input = Object(w[1]).GetComponent<UIInput>();
				UIPopupList popup = Object(w[1]).GetComponent<UIPopupList>();
				if (input != null)
				{
					input.text = text;
					input.Submit();
				}
				else if (popup != null)
					popup.selection = text;
				else
					throw new ArgumentException(w[1] + " has no UIInput or UIPopupList");
				break;
			case "check":
				UICheckbox box = Object(w[1]).GetComponent<UICheckbox>();
				if (box == null)
					throw new ArgumentException(w[1] + " has no UICheckbox");
				// bool.Parse takes only true or false, in any case; other text throws
				// FormatException, which Safely prints.
				box.isChecked = bool.Parse(w[2]);
				break;
			case "call":
				Call(w[1], w.Skip(2).ToList());
				break;
			case "wait":
				// Real time passes too, so that replies on the network threads can arrive.
				int frames = (int)Math.Ceiling(float.Parse(w[1], CultureInfo.InvariantCulture) / Host.FrameTime);
				for (int i = 0; i < frames; i++)
				{
					Thread.Sleep((int)(Host.FrameTime * 1000));
					Host.Step();
				}
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command " + w[0] + " (send, type, check, call, wait, show, quit)");
		}
	}

	// Words split at blanks; a double-quoted word may hold blanks ("" is an empty word); \ takes the next character as it is (\" in JSON).
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false, escaped = false;
		foreach (char c in line)
		{
			// An unescaped backslash only sets the flag; the next character, even a quote or
			// blank, is appended as it is and clears it, so a\"b gives the word a"b.
			if (escaped || c == '\\')
			{
				escaped = !escaped;
				if (!escaped)
					(word = word ?? new StringBuilder()).Append(c);
			}
			else if (c == '"')
			{
				quoted = !quoted;
				// Creating the builder on a quote is what lets a pair of quotes with nothing
				// between still yield an empty word.
				word = word ?? new StringBuilder();
			}
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				// Repeated blanks find word already null, so they add no empty words.
				if (word != null)
					words.Add(word.ToString());
				word = null;
			}
			else
				(word = word ?? new StringBuilder()).Append(c);
		}
		// An unclosed quote simply runs to the end of the line.
		if (word != null)
			words.Add(word.ToString());
		return words;
	}

	// NAME, NAME#N (the Nth object of that name) or a path A/B/C from a root.
	static GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#'), n;
		// hash > 0 keeps a name starting with # from being read as a count; text after # that is
		// not a number falls through to a plain lookup of the whole name. N counts from 1 over all
		// roots in order, inactive objects included, and out of range gives null.
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
			return Host.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Where(t => t.name == name.Substring(0, hash)).Select(t => t.gameObject).ElementAtOrDefault(n - 1);
		string[] parts = name.Split('/');
		if (parts.Length == 1)
			return Host.Find(name);
		// The first part of a path must be a root's name; the rest is resolved below that root by
		// Transform.Find.
		GameObject root = Host.Roots.FirstOrDefault(r => r.name == parts[0]);
		Transform t = root == null ? null : root.transform.Find(string.Join("/", parts.Skip(1)));
		return t == null ? null : t.gameObject;
	}

	static GameObject Object(string name)
	{
		GameObject go = Find(name);
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	static bool Answers(GameObject go, string method)
	{
		// Every MonoBehaviour on the object is walked up to, but not including, MonoBehaviour, so
		// methods of the game's base classes count and Unity's own do not.
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethods(Declared).Any(m => m.Name == method))
					return true;
		return false;
	}

	// Type.Method, or Type.Member.Method through static then instance properties or fields (e.g. NManagerScene.Instance.RunScene);
	// OBJECT.Component.Method starts at a component of a scene object (e.g. Plate.PPlate.StartPlate).
	static void Call(string spec, List<string> args)
	{
		string[] parts = spec.Split('.');
		// With three or more parts, the first is tried as a scene object and the second as a
		// component class on it; if either is missing, the spec is read from a type instead.
		GameObject go = parts.Length > 2 ? Find(parts[0]) : null;
		Type component = go == null ? null : Scenes.Class(parts[1]);
		object target = component == null ? null : go.GetComponent(component);
		Type type = target != null ? target.GetType() : Scenes.Class(parts[0]);
		if (type == null || parts.Length < 2)
			throw new ArgumentException("no type " + parts[0] + (parts.Length < 2 ? " method" : " in this build"));
		// Starting past the object and component parts when the call began at a component.
		for (int i = target != null ? 2 : 1; i < parts.Length; i++)
		{
			// Static members are searched only for the first step from a type; once a value is in
			// hand, later steps use public instance members.
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			if (i == parts.Length - 1)
			{
				Invoke(type, target, parts[i], flags, args);
				return;
			}
			PropertyInfo p = null;
			FieldInfo f = null;
			for (Type t = type; t != null && p == null && f == null; t = t.BaseType) // the most derived one (a container's own Instance)
			{
				// DeclaredOnly with the upward walk takes the most derived member first, so a base
				// member of the same name cannot make GetProperty ambiguous.
				p = t.GetProperty(parts[i], flags | BindingFlags.DeclaredOnly);
				f = p == null ? t.GetField(parts[i], flags | BindingFlags.DeclaredOnly) : null;
			}
			if (p == null && f == null)
				throw new ArgumentException("no member " + type.Name + "." + parts[i]);
			target = p != null ? p.GetValue(target) : f.GetValue(target);
			if (target == null)
				throw new ArgumentException(type.Name + "." + parts[i] + " is null");
			// The runtime type of the value, not the member's declared type, is used for the next
			// lookup.
			type = target.GetType();
		}
	}

	static void Invoke(Type type, object target, string name, BindingFlags flags, List<string> args)
	{
		// Overloads are tried fewest parameters first, and the first one Bind accepts runs;
		// generic method definitions are left out, since no type arguments can be given.
		MethodInfo[] methods = type.GetMethods(flags | BindingFlags.FlattenHierarchy).Where(m => m.Name == name && !m.IsGenericMethodDefinition).OrderBy(m => m.GetParameters().Length).ToArray();
		if (methods.Length == 0)
			throw new ArgumentException("no method " + type.Name + "." + name);
		foreach (MethodInfo m in methods)
		{
			object[] values = Bind(m.GetParameters(), args);
			if (values == null)
				continue;
			object result = m.Invoke(target, values);
			// Only non-void results are printed, through Text; a void call prints nothing.
			if (m.ReturnType != typeof(void))
				Console.WriteLine("=> " + Text(result));
			return;
		}
		throw new ArgumentException("no " + type.Name + "." + name + " takes (" + string.Join(" ", args) + ")");
	}

	// The words in order for the parameters that are not delegates; a delegate gets a callback that prints what it receives.
	static object[] Bind(ParameterInfo[] ps, List<string> args)
	{
		object[] values = new object[ps.Length];
		int next = 0;
		try
		{
			for (int i = 0; i < ps.Length; i++)
			{
				Type t = ps[i].ParameterType;
				// Delegate parameters take no word.
				if (typeof(Delegate).IsAssignableFrom(t))
					values[i] = Callback(t);
				else if (ps[i].IsDefined(typeof(ParamArrayAttribute)))
				{
					// A params array takes all remaining words, possibly none; e.g. M(int a,
					// params string[] r) with words 1 x y gives a = 1 and r = [x, y].
					Array rest = Array.CreateInstance(t.GetElementType(), args.Count - Math.Min(next, args.Count));
					for (int k = 0; k < rest.Length; k++)
						rest.SetValue(Convert(args[next++], t.GetElementType()), k);
					values[i] = rest;
				}
				else if (next < args.Count)
					values[i] = Convert(args[next++], t);
				else if (ps[i].IsOptional)
					values[i] = Type.Missing;
				else
					return null;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
		{
			return null;
		}
		// Unused words also reject the overload, e.g. two words against a single int parameter.
		return next == args.Count ? values : null;
	}

	static object Convert(string s, Type t)
	{
		if (t == typeof(string) || t == typeof(object))
			return s;
		// The word null gives null for reference types only; value types fall through and try to
		// parse it.
		if (s == "null" && !t.IsValueType)
			return null;
		if (t.IsEnum)
			return Enum.Parse(t, s.Substring(s.LastIndexOf('.') + 1));
		if (t == typeof(bool))
			return bool.Parse(s);
		if (t.IsPrimitive || t == typeof(decimal))
			return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		if (t == typeof(GameObject))
			return Object(s);
		// An unknown class name throws FormatException, which rejects the overload.
		if (t == typeof(Type))
			return Scenes.Class(s) ?? throw new FormatException();
		if (t == typeof(Dictionary<string, object>))
		{
			// A view's data: key=value pairs split at ';', whole numbers as ints, true/false as bools,
			// comma-separated lists as List<int> when all are whole numbers, List<long> when all are written
			// with an L (10002L), else List<string> ("7," is a list of one).
			Dictionary<string, object> data = new Dictionary<string, object>();
			foreach (string pair in s.Split(';', StringSplitOptions.RemoveEmptyEntries))
			{
				// e.g. ids=10002L,10003L gives List<long>, ids=1,2 gives List<int>, a=5 gives int
				// 5 and flag=true a bool. A pair without = makes Substring throw, which rejects
				// the overload.
				int eq = pair.IndexOf('='), n;
				bool b;
				string value = pair.Substring(eq + 1);
				string[] words = value.Split(',', StringSplitOptions.RemoveEmptyEntries);
				if (value.Contains(',') && words.All(v => v.EndsWith("L") && long.TryParse(v.Substring(0, v.Length - 1), out _)))
					data[pair.Substring(0, eq)] = Convert(value.Replace("L", ""), typeof(List<long>));
				else if (value.Contains(','))
					data[pair.Substring(0, eq)] = Convert(value, words.All(v => int.TryParse(v, out n)) ? typeof(List<int>) : typeof(List<string>));
				else
					data[pair.Substring(0, eq)] = int.TryParse(value, out n) ? n : bool.TryParse(value, out b) ? b : value;
			}
			return data;
		}
		// Arrays and List<T> are read as comma-separated elements converted by element type with
		// empty entries dropped, so int[] from 3,,4 is {3, 4}; any other type is rejected.
		Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		if (e == null)
			throw new FormatException();
		IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
		foreach (string part in s.Split(',', StringSplitOptions.RemoveEmptyEntries))
			items.Add(Convert(part.Trim(), e));
		if (!t.IsArray)
			return items;
		Array array = Array.CreateInstance(e, items.Count);
		items.CopyTo(array, 0);
		return array;
	}

	static Delegate Callback(Type t)
	{
		MethodInfo invoke = t.GetMethod("Invoke");
		// Builds a delegate of the exact parameter type whose body boxes each argument into an
		// object array and passes it to Report.
		ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
		Expression body = Expression.Call(typeof(Program).GetMethod(nameof(Report), BindingFlags.Static | BindingFlags.NonPublic),
			Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
		// A non-void delegate returns its return type's default, e.g. false for
		// IntroduceJudgeDelegate.
		if (invoke.ReturnType != typeof(void))
			body = Expression.Block(body, Expression.Default(invoke.ReturnType));
		return Expression.Lambda(t, body, ps).Compile();
	}

	static void Report(object[] args) { Console.WriteLine(string.Join(" ", new[] { "callback:" }.Concat(args.Select(Text)))); }

	static string Text(object o)
	{
		if (o == null)
			return "null";
		// Strings are tested before IEnumerable so they print as text, not as a list of
		// characters.
		if (o is string)
			return (string)o;
		// Unity objects print by name.
		if (o is UnityEngine.Object)
			return ((UnityEngine.Object)o).name;
		if (o is IEnumerable)
			return "[" + string.Join(", ", ((IEnumerable)o).Cast<object>().Select(Text)) + "]";
		return o.ToString();
	}

	// The view stack of the current container, bottom to top, then every visible widget in tree order.
	static void Show()
	{
		Console.WriteLine("scene: " + (Host.CurrentScene ?? "(none)"));
		// The container class is looked up by name, so Show still prints the scene and widgets in
		// a build without it.
		Type vcb = Scenes.Game("NViewContainerBase");
		object container = vcb == null ? null : vcb.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
		if (container == null)
			Console.WriteLine("views: (no view container)");
		else
		{
			// Reads the container's private stack field; each entry is a view's data dictionary,
			// shown by its panelName key or ? without one.
			IEnumerable stack = (IEnumerable)vcb.GetField("_runViewDataList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container);
			Console.WriteLine("views: " + string.Join(" > ", stack.Cast<Dictionary<string, object>>().Select(d => d.TryGetValue("panelName", out object n) ? n : "?")));
		}
		foreach (GameObject root in Host.Roots)
			Widgets(root, root.name);
	}

	static void Widgets(GameObject go, string path)
	{
		// !go also catches destroyed objects, which Unity compares equal to null; an inactive
		// object's whole subtree is skipped.
		if (!go || !go.activeInHierarchy)
			return;
		// Only layer-0 objects print their own label and sprite, but children are visited whatever
		// their parent's layer.
		if (go.layer == 0)
		{
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			if (label != null && label.enabled)
				Console.WriteLine(path + ": \"" + label.text.Replace("\n", "\\n") + "\"");
			if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
				Console.WriteLine(path + ": [" + sprite.spriteName + "]");
		}
		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			Widgets(child, path + "/" + child.name);
		}
	}
}
