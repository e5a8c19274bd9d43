/// <summary>
/// The phases of a running level (NLevel.ChangeState).
/// </summary>
public enum GameState
{
	GST_PLAYING,
	// Time is up and the offer to buy more was turned down: the bonus round runs.
	GST_BONUSSTATE,
}
