using System.Collections.Generic;

/// <summary>
/// Base of the manager singletons: each one registers itself here under its type on first use.
/// </summary>
public class NManagerBase
{
	protected static Dictionary<EManagerType, NManagerBase> _managerMap = new Dictionary<EManagerType, NManagerBase>();

	public static NManagerBase GetManagerByType(EManagerType type)
	{
		NManagerBase manager;
		_managerMap.TryGetValue(type, out manager);
		return manager;
	}

	public static void SetManagerByType(EManagerType type, NManagerBase manager)
	{
		_managerMap[type] = manager;
	}

	public virtual void Close()
	{
	}
}
