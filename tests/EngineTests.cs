using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EngineTests : IDisposable
{
	public EngineTests()
	{
		Host.Reset();
		Host.FrameTime = 0.1f;
	}

	public void Dispose()
	{
		Host.Reset();
		Host.FrameTime = 1f / 30f;
	}

	[Serializable]
	public class Slot
	{
		public GameObject icon;
	}

	public class Holder : MonoBehaviour
	{
		public GameObject child;
		public Holder self;
		public GameObject outside;
		public List<GameObject> items;
		public Slot slot;
	}

	[Fact]
	public void InstantiateRemapsReferencesInsideTheCopy()
	{
		GameObject outside = new GameObject("outside");
		GameObject prefab = Host.CreatePrefab("Item", typeof(Holder));
		Holder h = prefab.GetComponent<Holder>();
		h.outside = outside;
		h.self = h;

		GameObject copy = UnityEngine.Object.Instantiate(prefab) as GameObject;

		Holder c = copy.GetComponent<Holder>();
		Assert.Equal("Item(Clone)", copy.name);
		Assert.Same(c, c.self);
		Assert.Same(copy.transform, c.child.transform.parent);
		Assert.Same(outside, c.outside);
		Assert.Equal(8, c.items.Count);
		Assert.NotSame(h.items, c.items);
		Assert.Same(copy.transform.Find("items3").gameObject, c.items[3]);
		Assert.NotSame(h.slot, c.slot);
		Assert.Same(copy.transform.Find("slot/icon").gameObject, c.slot.icon);
	}

	public class Panel : MonoBehaviour
	{
		public List<string> calls = new List<string>();
		public virtual void OpenPanel() { calls.Add("base"); }
	}

	public class Receiver : Panel
	{
		public override void OpenPanel() { calls.Add("open"); }
		void Ping() { calls.Add("ping"); }
		void Take(string s) { calls.Add("take " + s); }
	}

	[Fact]
	public void SendMessageReachesPrivateMethodsAndLogsWhenNobodyAnswers()
	{
		GameObject go = new GameObject("r");
		Receiver r = go.AddComponent<Receiver>();
		StringWriter log = new StringWriter();
		TextWriter err = Console.Error;
		Console.SetError(log);
		try
		{
			go.SendMessage("Ping");
			r.SendMessage("Take", "x");
			go.SendMessage("OpenPanel");
			go.SendMessage("Nobody");
			go.SendMessage("Quiet", 1, SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			Console.SetError(err);
		}
		Assert.Equal(new[] { "ping", "take x", "open" }, r.calls);
		Assert.Equal("[E] SendMessage Nobody has no receiver!", log.ToString().Trim());
	}

	public class Timed : MonoBehaviour
	{
		public float resumedAt = -1f, invokedAt = -1f;

		void Start()
		{
			StartCoroutine("Wait");
			Invoke("Mark", 0.25f);
		}

		IEnumerator Wait()
		{
			yield return new WaitForSeconds(0.4f);
			resumedAt = Time.time;
		}

		void Mark() { invokedAt = Time.time; }
	}

	[Fact]
	public void CoroutineAndInvokeResumeAtTheirSimulatedTime()
	{
		Timed t = new GameObject("t").AddComponent<Timed>();
		Host.Step(); // Start at 0.1
		Host.Run(0.3f);
		Assert.Equal(-1f, t.resumedAt);
		Assert.Equal(0.4f, t.invokedAt, 3);
		Host.Run(0.1f);
		Assert.Equal(0.5f, t.resumedAt, 3);
	}

	public class Base : MonoBehaviour
	{
		public static List<string> calls = new List<string>();
		public void Awake() { calls.Add("base awake"); }
	}

	public class Ordered : Base
	{
		new void Awake()
		{
			base.Awake();
			calls.Add("awake");
		}

		void Start() { calls.Add("start"); }
		void Update() { calls.Add("update"); }
	}

	[Fact]
	public void AwakeRunsAtAddComponentAndStartBeforeTheFirstUpdate()
	{
		Base.calls.Clear();
		GameObject go = new GameObject("o");
		go.SetActive(false);
		go.AddComponent<Ordered>();
		Assert.Empty(Base.calls);
		go.SetActive(true);
		Assert.Equal(new[] { "base awake", "awake" }, Base.calls);
		Host.Step();
		Host.Step();
		Assert.Equal(new[] { "base awake", "awake", "start", "update", "update" }, Base.calls);
	}
}
