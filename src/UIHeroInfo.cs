using com.norbelio.ilovemt.proto.client;

/// <summary>
/// One card: its name, skill and card face, with the quality and level of its monster.
/// </summary>
public class UIHeroInfo : NViewBase
{
	public UILabel _labelName;
	public UILabel _labelSkill;
	public NActorStarList starlist;
	public NActorCard card;

	public override void OpenPanel()
	{
		base.OpenPanel();
		// A level's drop brings a Card, a monster row a PlayerCard.
		object animal = NViewContainerBase.Instance.CurrentViewData("PlayAnimal");
		Card drop = animal as Card;
		if (drop != null)
		{
			ShowCard(drop.AnimalId, drop.ResouceName, drop.ClassCard, drop.BossEffect);
		}
		else
		{
			PlayerCard player = (PlayerCard)animal;
			ShowCard(player.AnimalId, player.ResouceName, player.ClassCard, player.BossEffect);
		}
	}

	private void ShowCard(int animalId, string resourceName, int classCard, BossEffectType effect)
	{
		Monster monster = NManagerResource.Instance.MonsterList.Find(data => data.mostermaininfo.AnimalId == animalId).mostermaininfo;
		_labelName.text = NManagerGame.PlayerAnimalName(animalId.ToString());
		_labelSkill.text = NManagerGame.MonsterSkillDescrition(monster);
		starlist.starnum = monster.Quality;
		card.SetCard(monster.Quality, resourceName, classCard, (int)effect, monster.MonsterLevel);
	}

	void ButtonClose()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty);
	}
}
