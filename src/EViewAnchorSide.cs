/// <summary>
/// Which parent of the container a registered view hangs under.
/// </summary>
public enum EViewAnchorSide
{
	EAS_CENTER,
	EAS_BOTTOM,
	EAS_TOP,
}
