using com.norbelio.ilovemt.proto.client;

/// <summary>
/// One level of the map before it is played: title, name, stars, plays left and its drops.
/// </summary>
public class UILevelInfo : NViewBase
{
	public UILabel _labelTitle;
	public UILabel _labelName;
	public UILabel _labelNumber;
	public NActorStarList starlist;
	public NMaterial[] _materials;

	private PveItem _pveItem;

	public override void OpenPanel()
	{
		base.OpenPanel();
		_pveItem = NViewContainerBase.Instance.CurrentViewData("LevelInfoData") as PveItem;
		PveInfo pveInfo = NManagerResource.Instance.PveInfoById(_pveItem.Id);
		NLevelMapInfo levelInfo = NManagerResource.Instance.LevelByLevelId(_pveItem.Id);
		int index = NManagerResource.Instance.LevelIndexByLevelId(_pveItem.Id);

		_labelTitle.text = NManagerGame.LevelTitle(_pveItem.Id);
		_labelName.text = NLanguageManager.TextByKeyAndValue(levelInfo.itemNameLevel[index]);
		_labelNumber.text = string.Format("{0}/{1}", pveInfo.MaxCount - _pveItem.PlayCount, pveInfo.MaxCount);
		starlist.starnum = _pveItem.StarCount;

		// One row per drop; the rows past the level's drops are hidden.
		for (int i = 0; i < _materials.Length; i++)
		{
			_materials[i].Enable = i < pveInfo.DropItemCount;
			if (i < pveInfo.DropItemCount)
			{
				_materials[i].DropData(pveInfo.GetDropItem(i));
			}
		}
		NTeachManager.JudgeIntroduce(gameObject);
	}

	void ButtonStart()
	{
		NRequest.GameReadyRequest(NGlobal.DEFAULT_USEHEART_STRENGTHNUM, null, GameMode.GM_PLAYBYLEVEL, _pveItem.Id);
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
	}
}
