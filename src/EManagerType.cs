/// <summary>
/// The slot each manager singleton is registered under in NManagerBase.
/// </summary>
public enum EManagerType
{
	EMT_Manager,
	EMT_Resource,
	EMT_Platform,
	EMT_Language,
}
