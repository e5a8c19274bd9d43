using System;
using UnityEngine;

/// <summary>
/// The in-game widgets NLevelAssist keeps: the dark background laid under the result views.
/// </summary>
[Serializable]
public class NLevelUIShow
{
	public GameObject uiBackGround;
}
