using System.Collections.Generic;

public class NManager : NManagerBase
{
	public static NManager Instance
	{
		get
		{
			NManager nManager = NManagerBase.GetManagerByType(EManagerType.EMT_Manager) as NManager;
			if (nManager == null)
			{
				nManager = new NManager();
				NManagerBase.SetManagerByType(EManagerType.EMT_Manager, nManager);
			}
			return nManager;
		}
	}
	private NManager() { }

	/// <summary>
	/// Closes every registered manager and forgets them all, so each one is built and
	/// initialised again on its next Instance access.
	/// </summary>
	public override void Close()
	{
		foreach (NManagerBase manager in new List<NManagerBase>(_managerMap.Values))
		{
			if (manager != this)
			{
				manager.Close();
			}
		}
		_managerMap.Clear();
	}
}
