// Stand-in for UnityEngine: Object (name, liveness, Instantiate, Destroy) and GameObject (a node of the scene tree holding components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// True only while the object lives: Destroy turns it false at once.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		/// <summary>
		/// Unity's == and Equals also count a destroyed object as equal to null; here both compare
		/// references only, so a destroyed object is still != null and only the bool conversion
		/// shows it is gone.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !ReferenceEquals(a, b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Host.Clone(original); }

		public static void Destroy(Object obj) { Host.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
			{
				// Unity keeps only root objects this way and warns when given a child; this stub
				// marks the child's root instead, so the whole tree is kept.
				go.transform.root.gameObject.keep = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		[ThreadStatic] internal static GameObject constructing; // picked up by Component's constructor
		internal readonly List<Component> components = new List<Component>();
		internal bool asset; // a prefab root: outside the scene, its behaviours never run
		internal bool keep;  // DontDestroyOnLoad
		bool mActive = true;
		readonly Transform mTransform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool sceneRoot)
		{
			this.name = name;
			mTransform = (Transform)AddRaw(typeof(Transform));
			if (sceneRoot)
			{
				Host.roots.Add(this);
			}
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// This setter stores any int, unlike Unity, which accepts only layers 0 to 31 and logs an
		/// error for others.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !mTransform.root.gameObject.asset; } }
		internal bool Live { get { return !destroyed && InScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (mActive == value)
			{
				return;
			}
			mActive = value;
			Host.Refresh(this);
		}

		// The stand-in carries no art, so an object asked for its Animation gets a blank one.
		public Animation animation { get { return GetComponent<Animation>() ?? AddComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type req in rc.types)
				{
					if (req != null && !req.IsAbstract && GetComponent(req) == null)
					{
						AddComponent(req);
					}
				}
			}
			Component c = AddRaw(type);
			Host.Refresh(this);
			return c;
		}

		internal Component AddRaw(Type type)
		{
			GameObject prev = constructing;
			constructing = this;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				components.Add(c);
				return c;
			}
			finally
			{
				constructing = prev;
			}
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			Collect(list, false, true);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			List<T> list = new List<T>();
			Collect(list, false, false);
			return list.Count > 0 ? list[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive, false);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive, bool selfOnly)
		{
			if (!selfOnly && !includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
				{
					list.Add((T)(object)c);
				}
			}
			if (!selfOnly)
			{
				foreach (Transform child in mTransform.children)
				{
					child.gameObject.Collect(list, includeInactive, false);
				}
			}
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Host.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, true, options); }
	}
}
