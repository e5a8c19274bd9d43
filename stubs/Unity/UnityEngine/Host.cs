// Stand-in for the Unity player itself (not Unity API): the host program loads scenes, steps frames and builds blank placeholder objects through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static string ResourceRoot;
		public static Func<string, Object> PrefabResolver;
		public static string PersistentDataPath;
		public static int ScreenWidth = 640, ScreenHeight = 960;
		public static float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // awoken, in order
		internal static readonly List<ScheduledInvoke> invokes = new List<ScheduledInvoke>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Action> nextFrame = new List<Action>(); // plug-in messages (UnitySendMessage), run as the next frame begins
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, Type, bool), MethodInfo> methods = new Dictionary<(Type, string, Type, bool), MethodInfo>();
		internal static string pendingScene;
		internal static AsyncOperation pendingLoad;
		internal static double time;
		internal static int frame;
		static int suspend; // while above 0, Awake waits: a placeholder or a copy is built whole first

		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int FillDepth = 4, Blanks = 8;

		public static string CurrentScene { get; private set; }
		public static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in roots.Where(r => !r.keep).ToList())
				Destroy(go);
			FlushDestroys();
			CurrentScene = name;
			build();
		}

		public static void Step() { Step(FrameTime); }

		public static void Step(float deltaTime)
		{
			if (pendingScene != null)
			{
				string scene = pendingScene;
				AsyncOperation op = pendingLoad;
				pendingScene = null;
				pendingLoad = null;
				LoadScene(scene);
				if (op != null)
					op.isDone = true;
			}
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.fixedDeltaTime = deltaTime;
			List<Action> due = nextFrame.ToList();
			nextFrame.Clear();
			due.ForEach(a => a());
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour mb in all)
			{
				if (!mb.started && Running(mb))
				{
					mb.started = true;
					Message(mb, "Start");
				}
			}
			// Unity runs FixedUpdate on its own fixed timestep, zero or more times a frame; here
			// it runs once per Step, and fixedDeltaTime is set to that frame's deltaTime.
			Messages(all, "FixedUpdate");
			Messages(all, "Update");
			RunInvokes();
			// Newest first, so a routine waiting on a nested one goes on in the frame that one ends.
			foreach (Coroutine c in coroutines.AsEnumerable().Reverse().ToList())
				if (Alive(c) && c.frame != frame && Ready(c))
					Advance(c);
			Messages(all, "LateUpdate");
			foreach (Coroutine c in coroutines.ToList())
				if (Alive(c) && c.wait is WaitForEndOfFrame)
					Advance(c);
			coroutines.RemoveAll(c => c.done);
			FlushDestroys();
		}

		public static void Run(float seconds)
		{
			double end = time + seconds;
			while (time + 1e-6 < end)
				Step((float)Math.Min(FrameTime, end - time));
		}

		public static GameObject CreatePlaceholder(string name, params Type[] components) { return Build(new GameObject(name), components); }

		// Not in the fixed list: a prefab asset (outside the scene, never awoken), for PrefabResolver to hand out.
		public static GameObject CreatePrefab(string name, params Type[] components) { return Build(new GameObject(name, false) { asset = true }, components); }

		static GameObject Build(GameObject go, Type[] components)
		{
			Suspended(() =>
			{
				foreach (Type t in components)
					Fill(go.GetComponent(t) ?? go.AddComponent(t), 1);
			});
			Refresh(go);
			return go;
		}

		public static void Fill(Component component)
		{
			Suspended(() => Fill(component, 1));
			Refresh(component.gameObject);
		}

		static void Suspended(Action build)
		{
			suspend++;
			try
			{
				build();
			}
			finally
			{
				suspend--;
			}
		}

		public static GameObject Find(string name)
		{
			return roots.ToList().Select(r => Find(r, name)).FirstOrDefault(g => g != null);
		}

		static GameObject Find(GameObject go, string name)
		{
			if (go.destroyed)
				return null;
			if (go.name == name)
				return go;
			return go.transform.children.Select(t => Find(t.gameObject, name)).FirstOrDefault(g => g != null);
		}

		// Keeps ResourceRoot, PrefabResolver, PersistentDataPath, the screen size and FrameTime.
		public static void Reset()
		{
			roots.ToList().ForEach(Destroy);
			FlushDestroys();
			roots.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			nextFrame.Clear();
			scenes.Clear();
			pendingScene = null;
			pendingLoad = null;
			CurrentScene = null;
			time = 0;
			frame = 0;
			suspend = 0;
			Time.deltaTime = 0f;
		}

		// ---- life cycle ----

		// Runs Awake for the behaviours of the subtree that have come alive, and OnEnable/OnDisable where that changed.
		internal static void Refresh(GameObject go)
		{
			if (suspend > 0)
				return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed)
					continue;
				if (!mb.awoken && go.Live)
				{
					mb.awoken = true;
					behaviours.Add(mb);
					Message(mb, "Awake");
				}
				bool on = mb.awoken && Running(mb);
				if (on != mb.onEnabled)
				{
					mb.onEnabled = on;
					Message(mb, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				Refresh(child.gameObject);
		}

		static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.mEnabled && mb.gameObject.Live; }

		static void Messages(MonoBehaviour[] all, string name)
		{
			foreach (MonoBehaviour mb in all)
				if (mb.started && Running(mb))
					Message(mb, name);
		}

		static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name, null, false);
			// Unity runs a message method that returns IEnumerator, such as Start, as a coroutine;
			// here the enumerator that Call returns is dropped, so the body of such a method never
			// runs.
			if (m != null && m.GetParameters().Length == 0)
				Call(mb, m, null);
		}

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
				return;
			if (obj is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
				return;
			}
			Mark(obj);
			doomed.Add(obj);
		}

		static void Mark(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.components.ForEach(c => c.destroyed = true);
				go.transform.children.ForEach(t => Mark(t.gameObject));
			}
		}

		// Destroyed objects leave the tree at the end of the frame, after OnDisable and OnDestroy.
		static void FlushDestroys()
		{
			while (doomed.Count > 0)
			{
				List<Object> list = doomed.ToList();
				doomed.Clear();
				list.ForEach(Remove);
			}
			behaviours.RemoveAll(mb => mb.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
		}

		static void Remove(Object obj)
		{
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				go.components.ToList().ForEach(Ending);
				go.transform.children.ToList().ForEach(t => Remove(t.gameObject));
				go.transform.parent = null;
				roots.Remove(go);
			}
			else if (comp != null)
			{
				Ending(comp);
				comp.gameObject.components.Remove(comp);
			}
		}

		static void Ending(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.awoken)
				return;
			if (mb.onEnabled)
			{
				mb.onEnabled = false;
				Message(mb, "OnDisable");
			}
			Message(mb, "OnDestroy");
		}

		// ---- calls by name ----

		// The method of that name in the most derived class declaring one (any visibility) that takes no
		// parameter or one accepting the argument; given an argument, the one-parameter form wins.
		static MethodInfo Method(Type type, string name, object arg, bool hasArg)
		{
			var key = (type, name, arg == null ? null : arg.GetType(), hasArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo none = null, one = null;
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
						none = m;
					else if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
						one = m;
				}
				found = hasArg ? one ?? none : none ?? one;
			}
			methods[key] = found;
			return found;
		}

		// As in Unity, an exception thrown by game code is logged and the frame goes on.
		static object Call(MonoBehaviour mb, MethodInfo m, object arg)
		{
			try
			{
				return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return null;
			}
		}

		// Invoke and StartCoroutine by name.
		internal static object Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Method(mb.GetType(), name, arg, hasArg);
			if (m != null)
				return Call(mb, m, arg);
			Debug.LogError("Trying to call method: " + mb.GetType().Name + "." + name + " couldn't be called.");
			return null;
		}

		// Inactive objects get no messages, as in Unity.
		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool answered = false;
			if (go.Live)
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				{
					MethodInfo m = mb.destroyed ? null : Method(mb.GetType(), name, value, hasValue);
					if (m != null)
					{
						answered = true;
						Call(mb, m, value);
					}
				}
			}
			if (!answered && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- Invoke and coroutines ----

		internal sealed class ScheduledInvoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float repeat;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new ScheduledInvoke { owner = owner, method = method, due = time + delay, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (ScheduledInvoke i in invokes.ToList())
			{
				if (!invokes.Contains(i))
					continue; // cancelled by an earlier one
				if (i.owner.destroyed || !i.owner.gameObject.Live)
					invokes.Remove(i);
				if (!invokes.Contains(i) || i.due > time + 1e-5)
					continue;
				if (i.repeat > 0f)
					i.due += i.repeat;
				else
					invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static bool Alive(Coroutine c)
		{
			c.done |= c.owner.destroyed || !c.owner.gameObject.Live;
			return !c.done;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds)
				return time + 1e-5 >= c.until;
			if (c.wait is Coroutine)
				return ((Coroutine)c.wait).done;
			if (c.wait is AsyncOperation)
				return ((AsyncOperation)c.wait).isDone;
			if (c.wait is WWW)
				return ((WWW)c.wait).isDone;
			return !(c.wait is WaitForEndOfFrame);
		}

		// Runs the routine to its next yield and notes what it waits for.
		static void Advance(Coroutine c)
		{
			c.frame = frame;
			object y;
			try
			{
				c.done = !c.routine.MoveNext();
				y = c.done ? null : c.routine.Current;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				c.done = true;
				return;
			}
			if (y is IEnumerator)
				y = StartCoroutine(c.owner, (IEnumerator)y, null);
			if (y is WaitForSeconds)
				c.until = time + ((WaitForSeconds)y).seconds;
			c.wait = y;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original)
		{
			if (ReferenceEquals(original, null))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (src == null)
			{
				// Unity duplicates the asset's data; this is a shallow copy instead, so any array
				// or object held in the asset's fields is shared with the original, such as a
				// Texture2D's loaded bytes.
				Object shallow = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				shallow.name = original.name + "(Clone)";
				return shallow;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> copied = new List<Component>();
			GameObject copy = null;
			Suspended(() =>
			{
				copy = CopyTree(src, null, map, copied);
				copy.name = src.name + "(Clone)";
				foreach (Component c in copied)
				{
					Component n = (Component)map[c];
					if (c is Behaviour)
						((Behaviour)n).mEnabled = ((Behaviour)c).mEnabled;
					foreach (FieldInfo f in Fields(c.GetType(), true))
					{
						object v = f.GetValue(c);
						if (Copyable(v))
							f.SetValue(n, Copy(v, map, 0));
					}
				}
			});
			Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copied)
		{
			GameObject go = new GameObject(src.name, parent == null);
			Transform t = go.transform, from = src.transform;
			go.layer = src.layer;
			go.SetActive(src.activeSelf);
			t.localPosition = from.localPosition;
			t.localRotation = from.localRotation;
			t.localScale = from.localScale;
			t.parent = parent;
			map[src] = go;
			map[from] = t;
			foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				map[c] = go.AddRaw(c.GetType());
				copied.Add(c);
			}
			foreach (Transform child in from.children.Where(ch => !ch.gameObject.destroyed))
				CopyTree(child.gameObject, t, map, copied);
			return go;
		}

		// The fields Unity serializes (public or [SerializeField], not [NonSerialized]); with all, every field of the
		// stand-ins' own classes (this assembly) too. The engine's bookkeeping is left out.
		static IEnumerable<FieldInfo> Fields(Type type, bool all)
		{
			for (Type t = type; t != null && t != typeof(object) && !Core(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
					if ((all && t.Assembly == typeof(Host).Assembly)
						|| (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))))
						yield return f;
		}

		static bool Core(Type t) { return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform); }

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// A [Serializable] class of the game's own.
		static bool Plain(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		// What a copy takes over; for anything else (dictionaries, delegates) the copy keeps its own value, as in Unity.
		static bool Copyable(object v)
		{
			return v == null || v is string || v is Object || v is Array || v.GetType().IsValueType || IsList(v.GetType()) || Plain(v.GetType());
		}

		// Objects of the copied tree become their copies; lists, arrays and [Serializable] classes are copied deeply.
		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			Object o = v as Object;
			if (o != null)
				return map.TryGetValue(o, out Object c) ? c : o;
			Array a = v as Array;
			// Only one-dimensional arrays are copied here. Unity does not serialize
			// multidimensional arrays, so its copy keeps its own value, while here such an array
			// falls through to the end and is shared with the original.
			if (a != null && a.Rank == 1)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Copy(a.GetValue(i), map, depth), i);
				return n;
			}
			Type t = v.GetType();
			if (IsList(t))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					n.Add(Copy(e, map, depth));
				return n;
			}
			if (Plain(t) && depth < 7)
			{
				object n = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in Fields(t, false))
				{
					object fv = f.GetValue(v);
					if (Copyable(fv))
						f.SetValue(n, Copy(fv, map, depth + 1));
				}
				return n;
			}
			return v;
		}

		// ---- placeholders ----

		static void Fill(Component component, int depth) { FillFields(component, component.gameObject, depth); }

		static void FillFields(object target, GameObject owner, int depth)
		{
			foreach (FieldInfo f in Fields(target.GetType(), false))
			{
				object v = f.GetValue(target) == null ? Blank(f.FieldType, f.Name, owner, depth) : null;
				if (v != null)
					f.SetValue(target, v);
			}
		}

		static bool Fillable(Type t)
		{
			return t == typeof(GameObject) || t == typeof(Transform) || Plain(t) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !Core(t));
		}

		// A blank active child named after the field, holding what the field's type asks for; arrays and lists get 8 (field0..field7).
		static object Blank(Type t, string name, GameObject owner, int depth)
		{
			if ((t.IsArray && t.GetArrayRank() == 1) || IsList(t))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				if (!Fillable(e))
					return null;
				IList items = t.IsArray ? Array.CreateInstance(e, Blanks) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < Blanks; i++)
				{
					if (t.IsArray)
						items[i] = Blank(e, name + i, owner, depth);
					else
						items.Add(Blank(e, name + i, owner, depth));
				}
				return items;
			}
			if (!Fillable(t))
				return null;
			GameObject child = new GameObject(name, false);
			child.transform.parent = owner.transform;
			if (t == typeof(GameObject))
				return child;
			if (t == typeof(Transform))
				return child.transform;
			if (typeof(Component).IsAssignableFrom(t))
			{
				Component c = child.AddComponent(t);
				if (depth < FillDepth)
					Fill(c, depth + 1);
				return c;
			}
			// A [Serializable] class: its own objects hang under a holder named after the field.
			object o = Activator.CreateInstance(t, true);
			if (depth < FillDepth)
				FillFields(o, child, depth + 1);
			return o;
		}
	}
}
