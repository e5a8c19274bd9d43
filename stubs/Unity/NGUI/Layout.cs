// Stand-in for NGUI: UIGrid layout, UICamera, NGUITools helpers and the TweenAlpha fade.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			Reposition();
		}
	}

	// Places the children cell by cell, line after line, keeping each child's depth (z).
	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
			{
				list.Add(t);
			}
		}
		if (sorted)
		{
			// NGUI sorts with the culture-aware string.Compare; this ordinal compare puts "Zed"
			// before "apple", where NGUI puts it after.
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}
		int x = 0;
		int y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, 0f - cellHeight * y, depth)
				: new Vector3(cellWidth * y, 0f - cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> mList = new List<UICamera>();

	public bool useTouch = true;

	// The first live UICamera handles the events.
	public static UICamera eventHandler
	{
		get
		{
			mList.RemoveAll(c => c == null);
			// NGUI skips disabled or inactive cameras here; this stub returns the first camera
			// still listed, whatever its enabled or active state.
			return mList.Count > 0 ? mList[0] : null;
		}
	}

	void Awake()
	{
		mList.Add(this);
	}

	void OnDestroy()
	{
		mList.Remove(this);
	}
}

public static class NGUITools
{
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			SetLayer(t.GetChild(i).gameObject, layer);
		}
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
		}
		return null;
	}
}

// Fades the alpha of the panel or widget on its object linearly from its current value.
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;

	float mFactor;

	public float alpha
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				return panel.alpha;
			}
			UIWidget widget = GetComponentInChildren<UIWidget>();
			return widget != null ? widget.alpha : 1f;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.alpha = value;
				return;
			}
			UIWidget widget = GetComponentInChildren<UIWidget>();
			if (widget != null)
			{
				widget.alpha = value;
			}
		}
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = go.GetComponent<TweenAlpha>();
		if (tw == null)
		{
			tw = go.AddComponent<TweenAlpha>();
		}
		tw.from = tw.alpha;
		tw.to = alpha;
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.enabled = true;
		if (duration <= 0f)
		{
			tw.alpha = alpha;
			tw.enabled = false;
		}
		return tw;
	}

	void Update()
	{
		mFactor = duration > 0f ? mFactor + Time.deltaTime / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			enabled = false;
		}
		alpha = from + (to - from) * mFactor;
	}
}
