using NRpcParams = System.Collections.Generic.List<System.Byte[]>;
using System.Collections.Generic;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// The card fusion screen: a main card (chosen in UIActorEvolutionSelect) takes the experience of
/// up to six material cards (chosen in UIActorEvolutionAdd) for gold.
/// </summary>
public class UIActorEvolution : NViewBase
{
	// The main card and what it shows.
	public NActorCard actorcard;
	public GameObject actoradd;
	public GameObject level_label;
	public GameObject levelFrom_label;
	public GameObject power_label;
	public GameObject powerFrom_label;
	public GameObject time_label;
	public GameObject timeFrom_label;
	public UILabel needexpLabel;
	public GameObject exp_slider;
	// The material slots: each one's "+" and background, and the card put in it.
	public GameObject[] monsteradds;
	public GameObject[] adds_bg;
	public NActorCard[] materialcards;
	// The sums of the chosen materials.
	public UILabel exp_label;
	public UILabel gold_label;
	public UILabel rmb_label;
	public GameObject fastFusion_btn;

	[HideInInspector]
	public int needExp;
	// Set when the material picking was left without OK: it starts empty next time.
	[HideInInspector]
	public bool is_ClickOk;
	[HideInInspector]
	public List<PlayerCard> monsterTempList = new List<PlayerCard>();
	[HideInInspector]
	public List<int> animalID = new List<int>();
	[HideInInspector]
	public int cost;
	[HideInInspector]
	public int cost_rmb;
	[HideInInspector]
	public int cardAllExp;
	[HideInInspector]
	public int power;

	public MtCardRankDetail animalRank { get; set; }

	private int _mainId;
	private float _mainGoldCoefficient;
	private float _mainRmbCoefficient;

	public override void OpenPanel()
	{
		base.OpenPanel();
		ResetAllItem();
		ResetInfo();
	}

	public void SetMainCardID(int id)
	{
		_mainId = id;
	}

	public void SetMainCardGoldCoefficient(float coefficient)
	{
		_mainGoldCoefficient = coefficient;
	}

	public void SetMainCardRMBCoefficient(float coefficient)
	{
		_mainRmbCoefficient = coefficient;
	}

	// 0 while no main card is chosen.
	public int GetMainCardID()
	{
		return _mainId;
	}

	public float GetMainCardGoldCoefficient()
	{
		return _mainGoldCoefficient;
	}

	public float GetMainCardRMBCoefficient()
	{
		return _mainRmbCoefficient;
	}

	// The main card's other values UIActorEvolutionSelect shows itself; none is kept here.
	public void SetMainCardLevel(int level)
	{
	}

	public void SetMainCardExp(int exp)
	{
	}

	public void SetMainCardQuality(int quality)
	{
	}

	public void SetMainCardMaxLevel(int maxLevel)
	{
	}

	public void SetMainCardMaxLevelExp(int exp)
	{
	}

	public void SetMainCardPower(int value)
	{
	}

	public void SetMainCardPowerOffset(int offset)
	{
	}

	public void SetTimeAdd(int addTime)
	{
	}

	public void SetMainCardBossEffect(BossEffectType effect)
	{
	}

	public void SetMainCardResourceName(string resourceName)
	{
	}

	/// <summary>
	/// What a material card gives: its own experience plus expOffset for each level above the first.
	/// </summary>
	public int CaculateFusionExp(int backExp, int expOffset, int level)
	{
		return backExp + expOffset * (level - 1);
	}

	public int CaculateFusionGold(int exp, float coefficient)
	{
		return Mathf.CeilToInt(exp * coefficient);
	}

	public int CaculateFusionRMB(int exp, float coefficient)
	{
		return Mathf.CeilToInt(exp * coefficient);
	}

	/// <summary>
	/// The chosen materials are shown in the slots with their sums; the fast-fusion button sends
	/// them. With back the picking screen is left first.
	/// </summary>
	public void FastAddCard(bool back)
	{
		is_ClickOk = false;
		if (back)
		{
			NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorEvolutionAdd", null);
		}
		for (int i = 0; i < materialcards.Length; i++)
		{
			bool used = i < monsterTempList.Count;
			materialcards[i].gameObject.SetActive(used);
			monsteradds[i].SetActive(!used);
			if (used)
			{
				PlayerCard card = monsterTempList[i];
				materialcards[i].SetCard(card.Quality, card.ResouceName, card.ClassCard, (int)card.BossEffect, card.Level);
			}
		}
		ShowSums();
		needexpLabel.text = Mathf.Max(0, needExp - cardAllExp).ToString();
	}

	// The main card takes the chosen materials; nothing is sent without both.
	void ButtonFastFusion()
	{
		if (_mainId == 0 || animalID.Count == 0)
		{
			return;
		}
		MtCardFusionRequest.Builder builder = MtCardFusionRequest.CreateBuilder();
		builder.MainCardId = _mainId;
		foreach (int id in animalID)
		{
			builder.AddMaterialCardId(id);
		}
		NContainerLobby.Instance.RunViewWait();
		NManagerNet.Instance.SendMessage("MtCardFusion", new NetCallbackMessage(NetFusion), builder.Build());
	}

	// The fused card and its new level are shown, and the screen is ready for the next fusion.
	private void NetFusion(NRpcParams results)
	{
		NContainerLobby.Instance.CloseViewWait();
		MtCardFusionResponse response = MtCardFusionResponse.ParseFrom(results[0]);
		NManagerRole.Instance.UserInfo = response.UserInfo;
		ResetAllItem();
		ResetInfo();
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("MonsterLevelUpName", response.MainCard.ResouceName);
		data.Add("kMonsterLevelUpLevel", response.MainCard.Level.ToString());
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorLevelUp", data);
	}

	/// <summary>
	/// No materials: the slots are empty and the sums 0.
	/// </summary>
	public void ResetAllItem()
	{
		monsterTempList.Clear();
		animalID.Clear();
		cost = 0;
		cost_rmb = 0;
		cardAllExp = 0;
		power = 0;
		foreach (NActorCard card in materialcards)
		{
			card.gameObject.SetActive(false);
		}
		ShowSums();
	}

	/// <summary>
	/// No main card: its place shows the "+", its values and the material slots are hidden.
	/// </summary>
	public void ResetInfo()
	{
		_mainId = 0;
		needExp = 0;
		needexpLabel.text = string.Empty;
		actorcard.gameObject.SetActive(false);
		actoradd.SetActive(true);
		level_label.SetActive(false);
		power_label.SetActive(false);
		time_label.SetActive(false);
		foreach (GameObject add in monsteradds)
		{
			add.SetActive(false);
		}
		foreach (GameObject bg in adds_bg)
		{
			bg.SetActive(false);
		}
		NBar bar = exp_slider.GetComponent<NBar>();
		bar.fowardValue = 0f;
		bar.fowardBar.SetActive(false);
		bar.fowardBarBackGround.SetActive(false);
		bar.backBar.SetActive(true);
		fastFusion_btn.GetComponent<UIImageButton>().Enable = false;
	}

	private void ShowSums()
	{
		exp_label.text = cardAllExp.ToString();
		gold_label.text = cost.ToString();
		rmb_label.text = cost_rmb.ToString();
	}

	// The main card's place: the player's cards to choose it from.
	void ButtonSelectCard()
	{
		RequestCards("UIActorEvolutionSelect", "MtPlayerCard");
	}

	// A material slot, once there is a main card.
	void ButtonAddCard()
	{
		if (_mainId != 0)
		{
			RequestCards("UIActorEvolutionAdd", "MtPlayerCardOrder");
		}
	}

	void ButtonClose()
	{
		NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorEvolution", null);
	}

	private void RequestCards(string viewName, string dataKey)
	{
		NContainerLobby.Instance.RunViewWait();
		NManagerNet.Instance.SendMessage("MtPlayerCard", new NetCallbackMessage(delegate(NRpcParams results)
		{
			NContainerLobby.Instance.CloseViewWait();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add(dataKey, MtPlayerCardResponse.ParseFrom(results[0]));
			NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, viewName, data);
		}), MtPlayerCardRequest.CreateBuilder().Build());
	}
}
