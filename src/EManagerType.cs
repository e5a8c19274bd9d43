/// <summary>
/// The slot each manager singleton is registered under in NManagerBase.
/// </summary>
public enum EManagerType
{
	EMT_Manager,
	EMT_Resource,
	EMT_Platform,
	EMT_Language,
	EMT_Social,
	EMT_Scene,
	EMT_Audio,
	EMT_Role,
	EMT_Game,
	EMT_Store,
}
