// Stand-in for tk2d: the sprite and text mesh colours and the sprite collection type, without drawing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dTextMesh : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
