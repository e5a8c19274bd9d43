using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level map: one NRushLevelItem per map section reached, from the bottom up; each places its
/// level cards by type and progress, and the current level's card takes the finish effect.
/// </summary>
public class UIRushLevel : NViewBase
{
	public GameObject levelItem;
	public Transform mapRoot;
	public GameObject finishPar;
	// The cards the tutorial points at, by level id (NRushLevelCardItem.SetPveInfo).
	public Dictionary<int, NRushLevelCardItem> levelcarditemDict = new Dictionary<int, NRushLevelCardItem>();

	// A section's size; sections are stacked upwards.
	private const float SectionWidth = 640f;
	private const float SectionHeight = 960f;

	private List<NRushLevelItem> _sections = new List<NRushLevelItem>();

	public override void OpenPanel()
	{
		base.OpenPanel();
		NLevelMapInfoList maps = NManagerResource.Instance.levelMapInfos;
		for (int i = 0; i < maps.Count; i++)
		{
			NLevelMapInfo map = maps.GetElementByIndex(i);
			// The first section always shows; a later one once its first level is open.
			if (i > 0 && !NManagerRole.Instance.LevelIsUnlock(map.itemIDList[0]))
			{
				break;
			}
			if (i == _sections.Count)
			{
				GameObject section = GameObject.Instantiate(levelItem) as GameObject;
				section.transform.parent = mapRoot;
				section.transform.localScale = new Vector3(1, 1, 1);
				section.transform.localPosition = new Vector3(0, i * SectionHeight, 0);
				_sections.Add(section.GetComponent<NRushLevelItem>());
			}
			_sections[i].SetBgTexture(map.itemBgNameList[0], SectionWidth, SectionHeight);
			_sections[i].SetItemData(map, map.ID);
		}
		// The Section1 step points at the current level's card, and its tap opens that level.
		NRushLevelCardItem card;
		foreach (NIntroduceData step in GetComponentsInChildren<NIntroduceData>())
		{
			if (step.TeachType == ETeachType.ETT_Section1 && levelcarditemDict.TryGetValue(NManagerRole.Instance.PveFinishID, out card))
			{
				card.SetIntroduce(step);
			}
		}
		NTeachManager.JudgeIntroduce(gameObject);
	}
}
