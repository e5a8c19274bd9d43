/// <summary>
/// How RunView puts a view on the stack; stored boxed under "panelMode" and read back as int.
/// </summary>
public enum EViewRunMode : int
{
	EPRM_Init = 0,
	EPRM_Replace = 1,
	EPRM_OverLayer = 2,
	EPRM_Back = 3,
}
