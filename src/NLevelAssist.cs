using UnityEngine;

/// <summary>
/// Holds the game scene's own widgets for the views that run over a level.
/// </summary>
public class NLevelAssist : MonoBehaviour
{
	public static NLevelAssist Instance { get; private set; }

	public NLevelUIShow leveluiShow;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
