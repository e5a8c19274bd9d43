using UnityEngine;

/// <summary>
/// One row of the weekly ranking: rank, name, best actor, avatar and score.
/// </summary>
public class NWeekRankingItem : MonoBehaviour
{
	public UILabel rank;
	public UILabel playerName;
	public NUIActorSprite hero;
	public NAutoGetPlayerIcon icon;
	public UILabel score;

	public void SetRank(int rank)
	{
		this.rank.text = rank.ToString();
	}

	public void SetPlayerName(string name)
	{
		playerName.text = name;
	}

	// An empty name leaves the row without an actor.
	public void SetPlayerHero(string resourceName)
	{
		hero.gameObject.SetActive(!string.IsNullOrEmpty(resourceName));
		if (!string.IsNullOrEmpty(resourceName))
		{
			hero.SetActorHeadByName(resourceName);
		}
	}

	public void SetFacebookID(string socialId)
	{
		icon.SetIconByID(socialId);
	}

	public void SetPlayerScore(int score)
	{
		this.score.text = score.ToString();
	}
}
