using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tutorial state. The server's schedule is the number of the last tutorial finished, so the next
/// one is on top; each tutorial counts the steps opened since login.
/// </summary>
public static class NTeachManager
{
	private static int _teachValue;
	private static Dictionary<ETeachType, int> _indexMap = new Dictionary<ETeachType, int>();

	public static int TeachValue
	{
		set { _teachValue = value; }
	}

	/// <summary>
	/// ETT_Non once every tutorial is finished.
	/// </summary>
	public static ETeachType TopTeach()
	{
		ETeachType top = (ETeachType)(_teachValue + 1);
		return System.Enum.IsDefined(typeof(ETeachType), top) ? top : ETeachType.ETT_Non;
	}

	public static int TeachIndex(ETeachType type)
	{
		int index;
		_indexMap.TryGetValue(type, out index);
		return index;
	}

	public static void TeachAddIndex(ETeachType type)
	{
		_indexMap[type] = TeachIndex(type) + 1;
	}

	/// <summary>
	/// True while that tutorial is on top and has opened exactly index steps.
	/// </summary>
	public static bool IsTeach(ETeachType type, int index)
	{
		return TopTeach() == type && TeachIndex(type) == index;
	}

	public static void ClearTeachIndex()
	{
		_indexMap.Clear();
	}

	/// <summary>
	/// A finished tutorial hands the top to the next one and the server keeps the new schedule; a
	/// finished stage leaves the tutorial on top with its steps counted.
	/// </summary>
	public static void Teached(ETeachType type, bool finished)
	{
		Log.Info("Teached {0}, finished : {1}", type, finished);
		if (finished && type == TopTeach())
		{
			_teachValue = (int)type;
			NRequest.GameGuide(_teachValue);
		}
	}

	/// <summary>
	/// Opens the first tutorial step under the view that is due and whose condition holds.
	/// </summary>
	public static void JudgeIntroduce(GameObject viewRoot)
	{
		foreach (NIntroduceData introduceData in viewRoot.GetComponentsInChildren<NIntroduceData>())
		{
			if (introduceData.Judge())
			{
				return;
			}
		}
	}
}
