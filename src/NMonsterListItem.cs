/*
 * A monster list slot that starts empty and is filled by SetMonster. Awake hides the monster,
 * level and star sprites and shows the empty-slot marker, and SetMonster reverses that. On click,
 * a slot with no stored position does nothing. Otherwise it opens actor info for that position.
 * When isActivity is set, it instead builds a PlayerCard from the resource manager's data for the
 * position and opens hero info.
 */
using UnityEngine;
using System.Collections.Generic;
using com.norbelio.ilovemt.proto.client;

public class NMonsterListItem : MonoBehaviour
{
	public NUIActorSprite _spriteMonster;					// 精灵Monster
	public UISprite       _whatMonster;						// 玩家点击是否有Monster
	public UISprite       _spriteLevel;						// Monster等级
    public UISprite       _spriteBG;                        // 背景
	public UISprite		  cardclass;					    // 星星
    bool                  isActivity = false;               // monster活动激活
    int                   _index = -1;                      // 助战monster的索引
	void Awake()
	{
		_spriteMonster.gameObject.SetActive(false);	
		_spriteLevel.gameObject.SetActive(false);
		cardclass.gameObject.SetActive(false);
		_whatMonster.gameObject.SetActive(true);
	}

	public void SetMonster(string name, int lv, int att, int classCard, int index)
	{
		_spriteMonster.gameObject.SetActive(true);	
		_spriteLevel.gameObject.SetActive(true);
		_spriteMonster.SetActorByName(name);
		// att picks the attribute sprite and lv picks the background, so att 2 gives attack2 and
		// lv 3 gives level_3.
		_spriteLevel.spriteName   = "attack" + att.ToString();
        _spriteBG.spriteName      = "level_" + lv.ToString();
		_whatMonster.gameObject.SetActive(false);
        // Stored as index + 1, so index 0 becomes position 1, and that position is what the click
        // handlers pass on.
        _index                    = index + 1;

		// Only classCard values 1 to 3 show a star sprite, and any other value hides it.
		if (classCard == 1) {						// UI所升的星星（已有的星星）
			cardclass.gameObject.SetActive (true);
			cardclass.spriteName = "jingyinghead_1";
		} else if (classCard == 2) {
			cardclass.gameObject.SetActive(true);
			cardclass.spriteName = "jingyinghead_2";
		} else if (classCard == 3) {
			cardclass.gameObject.SetActive(true);
			cardclass.spriteName = "jingyinghead_3";
		} else {
			cardclass.gameObject.SetActive (false);
		}
	}
    
	void ButtonCallMonsterInfo()
    {
        // -1 means SetMonster has not filled this slot.
        if (_index == -1) {
            return;
        }

        if (!isActivity) {
            Dictionary<string, object> datas = new Dictionary<string, object>();
            
            
            datas.Add("MonsterInfoMonsterPosition", _index);
            datas.Add("IsLobby", true);
            
            NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorInfo", datas);
        } else {
            NMonsterdata data = NManagerResource.Instance.MonsterDataByPlace(_index);

            PlayerCard.Builder builder = PlayerCard.CreateBuilder();
            // Only the first skill is copied, so SkillList must hold at least one entry.
            builder.SetSkill(data.mostermaininfo.SkillList[0]);
            builder.SetDisplayName(data.mostermaininfo.DisplayName);
            builder.SetPower(data.mostermaininfo.Power);
            builder.SetQuality(data.mostermaininfo.Quality);
            builder.SetResouceName(data.mostermaininfo.ResourceName);
            builder.SetAnimalId(data.mostermaininfo.AnimalId);
            
            Dictionary<string, object> datas = new Dictionary<string, object>();
            datas.Add("PlayAnimal", builder.Build());
            datas.Add("InfoMonster", "monster");
			NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIHeroInfo", datas);
        }

	}
}
