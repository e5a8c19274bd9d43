using System;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Game-wide settings: the config kept on the device (read back when the manager starts), the
/// server's client config, version and device, and the texts made from the local tables.
/// </summary>
public class NManagerGame : NManagerBase
{
	private const string _gameVersion = "1.0.0";
	private static string[] _chineseNumbers = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

	private NGameConfig _gameConfig = new NGameConfig();
	private PConfig.UserInfo _configUserInfo = PConfig.UserInfo.DefaultInstance;
	private MtClientConfig _clientConfig = MtClientConfig.DefaultInstance;

	public static NManagerGame Instance
	{
		get
		{
			NManagerGame nManagerGame = NManagerBase.GetManagerByType(EManagerType.EMT_Game) as NManagerGame;
			if (nManagerGame == null)
			{
				nManagerGame = new NManagerGame();
				NManagerBase.SetManagerByType(EManagerType.EMT_Game, nManagerGame);
				nManagerGame.Init();
			}
			return nManagerGame;
		}
	}
	private NManagerGame() { }

	public NGameConfig GameConfig
	{
		get { return _gameConfig; }
	}

	public MtClientConfig ClientConfig
	{
		get { return _clientConfig; }
		set { _clientConfig = value; }
	}

	public static string GameVersion()
	{
		return _gameVersion;
	}

	public static EDeviceType DeviceType
	{
		get
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				return EDeviceType.Android;
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return EDeviceType.IOS;
			}
			return EDeviceType.None;
		}
	}

	public static bool IsSinaPlatform()
	{
		EPlatform platform = NManagerPlatform.PlatformDefine();
		return platform == EPlatform.EP_AndroidSina || platform == EPlatform.EP_IOSSina;
	}

	/// <summary>
	/// Edits the user info kept with the config and saves the config.
	/// </summary>
	public static void ModifyConfigUserInfo(Callback<PConfig.UserInfo.Builder> modify)
	{
		PConfig.UserInfo.Builder builder = Instance._configUserInfo.ToBuilder();
		modify(builder);
		Instance._configUserInfo = builder.Build();
		Instance.WriteClientConfig();
	}

	/// <summary>
	/// Back to the login scene with every manager closed, so the next login starts afresh.
	/// </summary>
	public static void ReloadSceneLogin()
	{
		NManager.Instance.Close();
		NManagerScene.Instance.RunScene("SceneLogin");
	}

	/// <summary>
	/// The server's count of rewards waiting to be claimed, sent along with a reply.
	/// </summary>
	public static void PushInform(int awardsNum)
	{
		Log.Info("PushInform awardsNum : {0}", awardsNum);
		NManagerRole.Instance.NewRewardNum = awardsNum;
	}

	// The card background sprite of a quality.
	public static string LvBgByInt(int quality)
	{
		return "lvbg_" + quality;
	}

	public static string PlayerAnimalName(string animalId)
	{
		return NLanguageManager.Instance.TextByKeyAndValue("animalname_" + animalId);
	}

	public static string PlayerAnimalSkillName(string skillId)
	{
		return NLanguageManager.Instance.TextByKeyAndValue("skillname_" + skillId);
	}

	public static string PlayerAnimalSkillDescription(string skillId)
	{
		return NLanguageManager.Instance.TextByKeyAndValue("skilldesc_" + skillId);
	}

	/// <summary>
	/// One line for each of the monster's skills that the local skill table holds.
	/// </summary>
	public static string MonsterSkillDescrition(Monster monster)
	{
		List<string> lines = new List<string>();
		foreach (int skill in monster.SkillList)
		{
			if (NManagerResource.Instance.SkillPropList.Exists(info => info.Id == skill))
			{
				lines.Add(PlayerAnimalSkillDescription(skill.ToString()));
			}
		}
		return string.Join("\n", lines.ToArray());
	}

	/// <summary>
	/// Chinese numerals up to 99, e.g. 21 gives 二十一; larger numbers stay in digits.
	/// </summary>
	public static string NumberToChineseUpper(int number)
	{
		if (number < 0 || number > 99)
		{
			return number.ToString();
		}
		if (number < 10)
		{
			return _chineseNumbers[number];
		}
		string text = (number < 20 ? string.Empty : _chineseNumbers[number / 10]) + "十";
		return number % 10 == 0 ? text : text + _chineseNumbers[number % 10];
	}

	/// <summary>
	/// Section and place of the level, e.g. "2-5"; empty for a level the table does not hold.
	/// </summary>
	public static string LevelTitle(int levelId)
	{
		PveInfo pveInfo = NManagerResource.Instance.PveInfoById(levelId);
		if (pveInfo == null)
		{
			return string.Empty;
		}
		return string.Format("{0}-{1}", pveInfo.SectionId, pveInfo.SectionSeq);
	}

	/// <summary>
	/// Saves GameConfig and the config user info to the device.
	/// </summary>
	public void WriteClientConfig()
	{
		Dictionary<string, object> config = new Dictionary<string, object>();
		config["GuestToken"] = _gameConfig.GuestToken;
		config["PlatformId"] = _gameConfig.PlatformId;
		config["SocialId"] = _gameConfig.SocialId;
		config["UserInfo"] = Convert.ToBase64String(_configUserInfo.ToByteArray());
		try
		{
			File.WriteAllText(ConfigPath(), Json.Serialize(config));
		}
		catch (Exception ex)
		{
			Log.Error("WriteClientConfig Error : {0}", ex.Message);
		}
	}

	private void Init()
	{
		if (!File.Exists(ConfigPath()))
		{
			return;
		}
		try
		{
			Dictionary<string, object> config = Json.Deserialize(File.ReadAllText(ConfigPath())) as Dictionary<string, object>;
			_gameConfig.GuestToken = Text(config, "GuestToken");
			_gameConfig.PlatformId = Text(config, "PlatformId");
			_gameConfig.SocialId = Text(config, "SocialId");
			_configUserInfo = PConfig.UserInfo.ParseFrom(Convert.FromBase64String(Text(config, "UserInfo")));
		}
		catch (Exception ex)
		{
			Log.Error("ReadClientConfig Error : {0}", ex.Message);
		}
	}

	private static string Text(Dictionary<string, object> config, string key)
	{
		object value;
		return config.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
	}

	private static string ConfigPath()
	{
		return string.Format("{0}/client.cfg", Application.persistentDataPath);
	}
}
