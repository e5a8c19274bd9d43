using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The level being played in the game scene: its state and the buff bought during it.
/// </summary>
public class NLevel : MonoBehaviour
{
	public static NLevel Instance { get; private set; }

	public GameState State { get; private set; }
	public BuffType Buff { get; private set; }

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

	public void SwitchBuffType(BuffType buff)
	{
		Log.Info("SwitchBuffType {0}", buff);
		Buff = buff;
	}

	public void ChangeState(GameState state)
	{
		Log.Info("ChangeState {0} -> {1}", State, state);
		State = state;
	}
}
