using System.Collections.Generic;

/// <summary>
/// Int key comparer for the data tables' id lookup.
/// </summary>
public class NIntEqualityComparer : IEqualityComparer<int>
{
	public bool Equals(int x, int y)
	{
		return x == y;
	}

	public int GetHashCode(int obj)
	{
		return obj;
	}
}
