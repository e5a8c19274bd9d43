/*
 * Pushes the public alpha onto a child text mesh, or failing that a child sprite, whenever it
 * changes from the previous frame; it also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NAnimAlpha : MonoBehaviour 
{
	private tk2dTextMesh textmesh;
	private tk2dSprite sprite;
	private Color col;
	public float alpha = 1f;
	public float lastalpha = 1f;

	void Start () 
	{
		textmesh = GetComponentInChildren<tk2dTextMesh>();
		sprite = GetComponentInChildren<tk2dSprite>();
		if(textmesh != null)
		{
			// The text mesh wins when both exist, and its cached RGB is reused for every later
			// alpha write.
			col = textmesh.color;
		}
		else if(sprite != null)
		{
			col = sprite.color;
		}
	}
	
	void Update () 
	{
		if(alpha != lastalpha)
		{
			col.a = alpha;
			if(textmesh != null)
			{
				textmesh.color = col;
			}
			else if (sprite != null)
			{
				sprite.color = col;
			}
		}
		lastalpha = alpha;
	}
}
