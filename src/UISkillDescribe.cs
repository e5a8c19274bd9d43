/*
 * Lists skill descriptions. On open it creates a row under grid for every SkillPropList entry with
 * Infotype 1, filling the icon, name and description from the skill's ids. Close goes back in the
 * lobby container.
 */
using System;  

public class UISkillDescribe : NViewBase
{
    public UnityEngine.GameObject itemObj;
	public UnityEngine.GameObject itemObj2;
	public UnityEngine.GameObject itemTabObj;
	public UnityEngine.GameObject grid;
	public override void OpenPanel ()
	{
		base.OpenPanel ();
		int pos_y=0;
		for (int j=0; j<NManagerResource.Instance.SkillPropList.Count; j++)
		{
            if (NManagerResource.Instance.SkillPropList[j].Infotype == 1)
            {
                UnityEngine.GameObject row = UnityEngine.Object.Instantiate(itemObj) as UnityEngine.GameObject;
                row.transform.parent = grid.transform;
                row.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                row.transform.localPosition = new UnityEngine.Vector3(0, pos_y, 0);
                // Rows are stacked downward by hand, 100 units apart: 0, -100, -200 for the first
                // three matches. Entries that don't match leave no gap.
                pos_y -= (100);
                NSkillItem item = row.GetComponent<NSkillItem>();
                // The icon sprite is skill_ plus the Actionid, resized to its native pixel size.
                item.icon.spriteName = "skill_" + NManagerResource.Instance.SkillPropList[j].Actionid;
                item.icon.MakePixelPerfect();
                item.name.text = NManagerGame.PlayerAnimalSkillName(NManagerResource.Instance.SkillPropList[j].Id.ToString());
                item.describe.text = NManagerGame.PlayerAnimalSkillDescription(NManagerResource.Instance.SkillPropList[j].Id.ToString());
            }
        }
	}
	
	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back);
	}
}
