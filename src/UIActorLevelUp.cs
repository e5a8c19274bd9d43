/*
 * Plays the level-up animation and sound, then shows the monster sprite and level text passed
 * through the view data. After five seconds it either hands over to a teaching step that closes
 * the panel when done, or closes the panel directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIActorLevelUp : NViewBase
{
	public GameObject icon;
	public GameObject level;
	public GameObject level_title;
	public Animation levelAni;
	public List<NIntroduceData> listIntroduces = new List<NIntroduceData>();
	public override void OpenPanel ()
	{
		base.OpenPanel ();
		levelAni.Play("MonsterLevelUp");
		NManagerAudio.EasyPlay("enhance");
		
		string iconInfo = NViewContainerBase.Instance.CurrentViewData("MonsterLevelUpName") as string;
		string levelInfo = NViewContainerBase.Instance.CurrentViewData("kMonsterLevelUpLevel") as string;
		
		icon.GetComponent<NUIActorSprite>().SetActorByName(iconInfo);
		level.GetComponent<UILabel>().text = levelInfo;
		StartCoroutine("ShowCard");
		
	}
	
	IEnumerator ShowCard()
	{
		yield return new WaitForSeconds(5f);
		// When teaching step 1 of the one-key guide is active, the step counter is advanced. The
		// first introduce entry then gets a 720 by 1200 rect whose callback closes this panel.
		if (NTeachManager.IsTeach(ETeachType.ETT_OneKey, 1)) {
            NTeachManager.TeachAddIndex(ETeachType.ETT_OneKey);
			Rect rect = new Rect(0, 0, 720, 1200);
            listIntroduces[0].InitRectAndDelegate(rect,
                delegate() {
                    NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorLevelUp");
			});
			NTeachManager.JudgeIntroduce(gameObject);
        } else {
        	NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorLevelUp");
        }
	}
	
	
	/// <summary>
	/// Runs every frame: marks the label and title sprite as changed and resizes the icon sprite to
	/// its pixel size.
	/// </summary>
	void Update()
	{
		level.GetComponent<UILabel>().MarkAsChanged();
		level_title.GetComponent<UISprite>().MarkAsChanged();
		icon.GetComponent<UISprite>().MakePixelPerfect();
	}
}
