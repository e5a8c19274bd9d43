/// <summary>
/// What the end of a tutorial step means: nothing, the whole tutorial done (Over), or a stage of it
/// done with more steps to come (Stage).
/// </summary>
public enum ETeachMode
{
	Non,
	Over,
	Stage,
}
