// Stand-in for NGUI: the widgets (UIWidget, UILabel, UISprite, UITexture) and UIPanel/UIRoot, holding their state without drawing.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	// Nothing is drawn here, so there is no geometry to rebuild and no atlas size to snap to.
	public virtual void MarkAsChanged()
	{
	}

	public virtual void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	string mText = "";

	public Effect effectStyle = Effect.None;
	public Vector2 effectDistance = Vector2.one;
	public string textKey;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// Size in character cells: x = the longest line's length, y = the number of lines.
	public override Vector2 relativeSize
	{
		get
		{
			if (mText.Length == 0)
			{
				return Vector2.one;
			}
			string[] lines = mText.Split('\n');
			int width = 0;
			foreach (string line in lines)
			{
				width = Math.Max(width, line.TrimEnd('\r').Length);
			}
			return new Vector2(width, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	// A property, as NViewContainerBase sets it through GetProperty("spriteName").
	public string spriteName { get; set; }
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
	public Material material { get; set; }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 960;
}
