/*
 * Builds placeholder scenes and prefabs so the game's scripts can run without the Unity project's
 * assets. Setup finds the src/Resources folder and sets the Host paths. It then installs Load as
 * the prefab resolver and registers one builder per row of List. Build creates the scene's root
 * object, its extra scene objects and its first view; Load answers resource paths with blank
 * textures or with prefabs from Prefab, cached in prefabs. Prefab and Build both call
 * SetTemplates, and Prefab also calls AddParts to attach what the tables name. Types are found by
 * name through reflection, so when a class is absent Build leaves the scene empty and Load falls
 * back to NViewBase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// What the Unity project holds besides the scripts: the scenes and the prefabs, as blank placeholders.
public static class Scenes
{
	// Scene -> the class of its root object. Game classes are found by name.
	public static readonly string[,] List =
	{
		{ "SceneIp", "PPanelIp" },
		{ "SceneLogin", "NContainerLogin" },
		{ "SceneLoading", "NViewContainerLoading" },
		{ "SceneLobby", "NContainerLobby" },
		{ "SceneGame", "NContainerGame" },
	};

	// View names whose class has another name.
	static readonly Dictionary<string, string> ViewClasses = new Dictionary<string, string>
	{
		{ "UIGetGiftOK", "UiGetGiftOk" },
		{ "UISinaAuthorization", "UISinaAuthoriztion" },
		{ "UIFriendManage", "NFriendManage" },
		{ "UIRewardsManage", "UIRewards" },
	};

	// Template fields the code instantiates, and the component it then takes from the copy.
	static readonly string[,] Templates =
	{
		{ "UIActorList", "monsterListItemObj", "NMonsterListItem" },
		{ "NRushLevelItem", "cardItem", "NRushLevelCardItem" },
		{ "UISkillDescribe", "itemObj", "NSkillItem" },
		{ "UISpoils", "itemObj", "NSpoilsItem" },
		{ "UIWeekRanking", "item", "NWeekRankingItem" },
		{ "NContainerItems", "itemObj", "NPropItem" },
		{ "UIRushLevel", "levelItem", "NRushLevelItem" },
		{ "UILanguage", "itemObj", "NLanguageItem" },
		{ "UIMaterialInfo", "itemObj", "NMaterialInfoItem" },
	};

	// Components the code takes from a prefab's objects besides their own class: the class, its
	// GameObject field ("" for the object itself), the component.
	static readonly string[,] Parts =
	{
		{ "NRushLevelCardItem", "", "BoxCollider" },
		{ "NTimePiece", "", "UILabel" },
		{ "UIActorEvolution", "fastFusion_btn", "UIImageButton" },
		{ "UIActorEvolution", "levelFrom_label", "UILabel" },
		{ "UIActorEvolution", "power_label", "UILabel" },
		{ "UIActorEvolution", "powerFrom_label", "UILabel" },
		{ "UIActorEvolution", "timeFrom_label", "UILabel" },
		{ "UIActorEvolution", "exp_slider", "NBar" },
		{ "NDiamondShopItem", "numberObj", "UILabel" },
		{ "NDiamondShopItem", "discountObj", "UILabel" },
		{ "NDiamondShopItem", "priceObj", "UILabel" },
		{ "UIWeekRanking", "root", "UIGrid" },
		{ "UIPushProp", "actor_icon", "UISprite" },
		{ "UIPushProp", "price_label", "UILabel" },
		{ "UIPushProp", "jewel_description", "UILabel" },
		{ "UITimeOutProp", "price_label", "UILabel" },
		{ "UITimeOutProp", "jewel_description", "UILabel" },
		{ "UILevelUp", "_numberLevel", "UILabel" },
		{ "UILevelUp", "_numberGold", "UILabel" },
		{ "UILevelUp", "_numberHeart", "UILabel" },
		{ "UILevelUp", "_numberRMB", "UILabel" },
		{ "UIRankUp", "showoff_btn", "UIImageButton" },
		{ "UIRankUp", "selfInfo.name", "UILabel" },
		{ "UIRankUp", "selfInfo.rank", "UILabel" },
		{ "UIRankUp", "selfInfo.score", "UILabel" },
		{ "UIRankUp", "selfInfo.icon", "NAutoGetPlayerIcon" },
		{ "UIRankUp", "otherInfo.name", "UILabel" },
		{ "UIRankUp", "otherInfo.rank", "UILabel" },
		{ "UIRankUp", "otherInfo.score", "UILabel" },
		{ "UIRankUp", "otherInfo.icon", "NAutoGetPlayerIcon" },
		{ "UITimeUp", "", "UIPanel" },
		{ "UITimeUp", "bg", "BackGroundColorControl" },
		{ "UITimeUp", "bonus", "UISprite" },
		{ "UITimeUp", "timeup", "UISprite" },
		{ "UISpoils", "spoils", "Animation" },
		{ "UIActorLevelUp", "icon", "NUIActorSprite" },
		{ "UIActorLevelUp", "level", "UILabel" },
		{ "UIActorLevelUp", "level_title", "UISprite" },
		{ "UIPlayerInfo", "", "NPhysicalStrengthGroups" },
	};

	// Lists a class starts empty that the prefab fills (8 blank elements): the class, the list, and the
	// component the GameObjects of each element get ("" for none).
	static readonly string[,] Lists =
	{
		{ "UIShopGold", "goldShopItemAssemblyList", "UILabel" },
		{ "UIShopGold", "itemObjList", "" },
	};

	// Tutorial steps (NIntroduceData) as the inspector sets them: the view's class, the object holding the step
	// (a new child, or the view's list of steps), the step's fields.
	static readonly string[,] Steps =
	{
		{ "UIRushLevel", "IntroduceSection1", "_teachType=ETT_Section1 _teachMode=Stage _index=1 _textKey=750" },
		{ "UILevelInfo", "IntroduceSection1", "_teachType=ETT_Section1 _teachMode=Over _index=2 _textKey=751 _introduceWeak=true _introduceNoArrows=true" },
		{ "UIActorBag", "IntroduceEquipSlot", "_teachType=ETT_EquipSlot _teachMode=Over _index=2 _textKey=752 _introduceWeak=true _introduceNoArrows=true" },
		{ "UIActorEvolutionSelect", "IntroduceOneKey", "_teachType=ETT_OneKey _teachMode=Stage _index=1 _textKey=753 _introduceWeak=true _introduceNoArrows=true" },
		{ "UIActorEvolutionAdd", "IntroduceOneKey", "_teachType=ETT_OneKey _teachMode=Stage _index=1 _textKey=754 _introduceWeak=true _introduceNoArrows=true" },
		{ "UIActorLevelUp", "listIntroduces", "_teachType=ETT_OneKey _teachMode=Over _index=3 _textKey=755" },
		{ "UIRewards", "IntroducePve13Success", "_teachType=ETT_Pve13Success _teachMode=Over _index=1 _textKey=756 _introduceWeak=true _introduceNoArrows=true" },
	};

	// UIInput fields that submit to the object holding them: the class, the field.
	static readonly string[,] Inputs =
	{
		{ "NBillboardObject", "playerSignature" },
		{ "UIChangeCode", "playerSignature" },
	};

	// A UICheckbox on a class's object, starting unchecked and telling it through the function: the class, the function.
	static readonly Dictionary<string, string> Checkboxes = new Dictionary<string, string>
	{
		{ "NPropItem", "SelectItem" },
	};

	// The row an NListTreeView (viewItemObj) lists, by the view holding it.
	static readonly Dictionary<string, string> ListItems = new Dictionary<string, string>
	{
		{ "UILoginOperation", "NServerListItem" },
		{ "UIMail", "NMailItem" },
		{ "UIRanking", "NBillboardObject" },
		{ "UIShopDiamond", "NDiamondShopItem" },
	};

	// The view a scene shows first, by its container.
	static readonly Dictionary<string, string> FirstViews = new Dictionary<string, string>
	{
		{ "NContainerLogin", "UIAuthLogin" },
		{ "NContainerLobby", "UIRushLevel" },
	};

	// The scene's other objects, by scene.
	static readonly string[,] SceneObjects =
	{
		{ "SceneGame", "NLevel" },
		{ "SceneGame", "NLevelAssist" },
	};

	// A bar the scene shows over its views, outside the view stack, by its container.
	static readonly Dictionary<string, string> Bars = new Dictionary<string, string>
	{
		{ "NContainerLobby", "UIPlayerInfo" },
	};

	/// <summary>
	/// Cache shared by Load and Template: keys are resource paths, or "#" plus a class name for
	/// item templates. Values can be null for template classes not found, which stops them being
	/// looked up again. Setup clears it.
	/// </summary>
	static readonly Dictionary<string, UnityEngine.Object> prefabs = new Dictionary<string, UnityEngine.Object>();

	/// <summary>
	/// Looks the name up as a full type name in the assembly defining NViewBase; returns null when
	/// no such type exists there.
	/// </summary>
	public static Type Game(string name) { return typeof(NViewBase).Assembly.GetType(name); }

	static Type Behaviour(string name)
	{
		Type t = Game(name);
		// Only MonoBehaviour types are returned, so callers that add the type as a component get
		// null for plain classes or enums.
		return t != null && typeof(MonoBehaviour).IsAssignableFrom(t) ? t : null;
	}

	public static void Setup(string dataDir)
	{
		// The executable's folder is searched first, then the working directory.
		string root = Root(AppContext.BaseDirectory) ?? Root(Directory.GetCurrentDirectory());
		if (root == null)
			throw new DirectoryNotFoundException("src/Resources not found above " + AppContext.BaseDirectory);
		Host.ResourceRoot = Path.Combine(root, "src", "Resources");
		// A null dataDir means a fixed folder under the system temp path; the folder is created if
		// missing.
		Host.PersistentDataPath = Path.GetFullPath(dataDir ?? Path.Combine(Path.GetTempPath(), "game-example-data"));
		Directory.CreateDirectory(Host.PersistentDataPath);
		Debug.Log("Resources: " + Host.ResourceRoot + ", data: " + Host.PersistentDataPath);
		Host.PrefabResolver = Load;
		prefabs.Clear();
		for (int i = 0; i < List.GetLength(0); i++)
		{
			// Copied into locals declared inside the loop so each lambda captures its own scene
			// and class rather than the shared index.
			string scene = List[i, 0], cls = List[i, 1];
			Host.RegisterScene(scene, () => Build(scene, cls));
		}
	}

	/// <summary>
	/// Walks from dir up through its parents and returns the first one holding src/Resources. For
	/// example, from /a/b/bin with /a/src/Resources present it returns /a. Returns null once the
	/// filesystem root is passed.
	/// </summary>
	static string Root(string dir)
	{
		for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources")))
				return d.FullName;
		return null;
	}

	static void Build(string scene, string cls)
	{
		Type t = Behaviour(cls);
		if (t == null)
		{
			Console.WriteLine(scene + ": " + cls + " not in this build yet; the scene stays empty");
			return;
		}
		GameObject go = Host.CreatePlaceholder(cls, t);
		// For SceneGame this also creates NLevel and NLevelAssist beside the container.
		for (int i = 0; i < SceneObjects.GetLength(0); i++)
			if (SceneObjects[i, 0] == scene)
				Host.CreatePlaceholder(SceneObjects[i, 1], Behaviour(SceneObjects[i, 1]));
		go.AddComponent<UIRoot>();
		// The IP panel gets a popup whose only entry is the "rpc" setting, plus its two input
		// fields wired to their submit functions.
		if (cls == "PPanelIp")
		{
			// The server choice, and the two id fields reporting to the panel.
			GameObject list = new GameObject("ServerList");
			list.transform.parent = go.transform;
			UIPopupList popup = list.AddComponent<UIPopupList>();
			popup.items.Add(NCymevelData.GetRpcHostAndPort());
			popup.eventReceiver = go;
			Input(go, "_platformInput", "OnSubmitPlatform");
			Input(go, "_socialInput", "OnSubmitSocial");
		}
		SetTemplates(go, cls);
		string first;
		// Login starts on UIAuthLogin and the lobby on UIRushLevel, each replacing whatever is on
		// the stack.
		if (FirstViews.TryGetValue(cls, out first))
			go.GetComponent<NViewContainerBase>().RunView(EViewRunMode.EPRM_Replace, first);
		if (Bars.TryGetValue(cls, out string bar))
			go.GetComponent<NViewContainerBase>().GameObjectByName(bar);
	}

	/// <summary>
	/// Reads the named UIInput field from the PPanelIp component by reflection, then points its
	/// receiver and function name at the panel so a submit reaches it.
	/// </summary>
	static void Input(GameObject panel, string field, string function)
	{
		Component c = panel.GetComponent(Game("PPanelIp"));
		UIInput input = (UIInput)c.GetType().GetField(field).GetValue(c);
		input.eventReceiver = panel;
		input.functionName = function;
	}

	// Resources.Load of a path no data file answers: art gets a blank texture, anything else a placeholder prefab.
	static UnityEngine.Object Load(string path)
	{
		// A cached path returns the same object, so repeated loads of one path share one prefab.
		UnityEngine.Object found;
		if (prefabs.TryGetValue(path, out found))
			return found;
		// The last path part is the view name. For example, "Prefabs/UI/Lobby/UIGetGiftOK" gives
		// "UIGetGiftOK", which ViewClasses maps to class "UiGetGiftOk".
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (path.StartsWith("Texture"))
			found = new Texture2D(1, 1) { name = name };
		else
		{
			string cls;
			// A name with no MonoBehaviour class behind it still gets a prefab carrying NViewBase.
			found = Prefab(name, Behaviour(ViewClasses.TryGetValue(name, out cls) ? cls : name) ?? typeof(NViewBase));
		}
		prefabs[path] = found;
		return found;
	}

	static GameObject Prefab(string name, Type type)
	{
		// Templates are set before parts are added; the tutorial background then gets a collider.
		GameObject go = Host.CreatePrefab(name, type);
		SetTemplates(go, name);
		AddParts(go);
		UIIntroduce introduce = go.GetComponent<UIIntroduce>();
		if (introduce != null)
			introduce.bgGroup.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject Template(string cls)
	{
		UnityEngine.Object found;
		// Template prefabs are keyed apart from resource paths by the "#" prefix. A class not
		// found is stored as null, and the cast returns null for it.
		if (!prefabs.TryGetValue("#" + cls, out found))
		{
			Type t = Behaviour(cls);
			found = t == null ? null : Prefab(cls, t);
			prefabs["#" + cls] = found;
		}
		return (GameObject)found;
	}

	// Points the template fields in the tree at item prefabs carrying the component the code expects.
	static void SetTemplates(GameObject go, string view)
	{
		// Every NListTreeView in the tree, including inactive ones, gets a UIGrid if it lacks one.
		// Its row prefab is set only when this view has a ListItems entry whose class exists.
		string row;
		foreach (NListTreeView list in go.GetComponentsInChildren<NListTreeView>(true))
		{
			if (list.GetComponent<UIGrid>() == null)
				list.gameObject.AddComponent<UIGrid>();
			if (ListItems.TryGetValue(view, out row) && Template(row) != null)
				list.viewItemObj = Template(row);
		}
		foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
		{
			for (int i = 0; i < Templates.GetLength(0); i++)
			{
				// Rows match on the component's simple type name and a public GameObject field.
				// Templates build through Prefab and so get their own templates: UIRushLevel's
				// levelItem becomes an NRushLevelItem prefab, whose cardItem becomes an
				// NRushLevelCardItem prefab.
				FieldInfo f = mb.GetType().Name == Templates[i, 0] ? mb.GetType().GetField(Templates[i, 1]) : null;
				if (f != null && f.FieldType == typeof(GameObject) && Template(Templates[i, 2]) != null)
					f.SetValue(mb, Template(Templates[i, 2]));
			}
		}
	}

	static void AddParts(GameObject go)
	{
		foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
		{
			for (int i = 0; i < Parts.GetLength(0); i++)
			{
				if (mb.GetType().Name != Parts[i, 0])
					continue;
				// An empty field path means the component's own GameObject. Otherwise each dotted
				// part reads one field further: "selfInfo.icon" reads mb.selfInfo, then its icon
				// field, and the final value is treated as a GameObject.
				object target = Parts[i, 1] == "" ? mb.gameObject : (object)mb;
				foreach (string field in Parts[i, 1].Split('.', StringSplitOptions.RemoveEmptyEntries))
					target = target.GetType().GetField(field).GetValue(target);
				// The component is added only if the target has none of that type yet, and it is
				// then filled by Host.
				Type part = Class(Parts[i, 2]);
				if (((GameObject)target).GetComponent(part) == null)
					Host.Fill(((GameObject)target).AddComponent(part));
			}
			for (int i = 0; i < Lists.GetLength(0); i++)
			{
				if (mb.GetType().Name != Lists[i, 0])
					continue;
				// The list field is nulled first so Host.Fill makes its blank elements. When the
				// row names a component, every GameObject field of each element gets one: each
				// GoldShopItemAssembly's count and Price get a UILabel.
				FieldInfo f = mb.GetType().GetField(Lists[i, 1]);
				f.SetValue(mb, null);
				Host.Fill(mb);
				foreach (object e in Lists[i, 2] == "" ? new object[0] : (IEnumerable<object>)f.GetValue(mb))
					foreach (FieldInfo g in e.GetType().GetFields().Where(g => g.FieldType == typeof(GameObject)))
						Host.Fill(((GameObject)g.GetValue(e)).AddComponent(Class(Lists[i, 2])));
			}
			// Only the receiver is set here; the submit function name is left as the prefab has
			// it.
			for (int i = 0; i < Inputs.GetLength(0); i++)
				if (mb.GetType().Name == Inputs[i, 0])
					((UIInput)mb.GetType().GetField(Inputs[i, 1]).GetValue(mb)).eventReceiver = mb.gameObject;
			string function;
			// NPropItem objects get an unchecked UICheckbox that calls SelectItem.
			if (Checkboxes.TryGetValue(mb.GetType().Name, out function))
			{
				UICheckbox box = mb.gameObject.AddComponent<UICheckbox>();
				box.startsChecked = false;
				box.functionName = function;
			}
			for (int i = 0; i < Steps.GetLength(0); i++)
				if (mb.GetType().Name == Steps[i, 0])
					AddStep(mb, Steps[i, 1], Steps[i, 2]);
		}
	}

	static void AddStep(MonoBehaviour view, string holder, string fields)
	{
		// A child named after the holder is always created, even when the holder names a list
		// field on the view.
		GameObject go = new GameObject(holder);
		go.transform.parent = view.transform;
		NIntroduceData step = go.AddComponent<NIntroduceData>();
		// Fields are split on spaces and then on '='. Enum values parse by member name; others
		// convert to the field's type, so "_index=2" sets int 2 and "_introduceWeak=true" sets
		// bool true.
		foreach (string[] kv in fields.Split(' ').Select(s => s.Split('=')))
		{
			FieldInfo f = typeof(NIntroduceData).GetField(kv[0]);
			f.SetValue(step, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1]) : Convert.ChangeType(kv[1], f.FieldType));
		}
		FieldInfo list = view.GetType().GetField(holder);
		// When the view has a field with the holder's name, as UIActorLevelUp has listIntroduces,
		// the step is also appended to that list.
		if (list != null)
			((List<NIntroduceData>)list.GetValue(view)).Add(step);
	}

	public static Type Class(string name)
	{
		// Tries the game assembly first, then Host's assembly by the plain name, then by the name
		// prefixed with "UnityEngine.", so "UILabel" and "BoxCollider" both resolve.
		return Game(name) ?? typeof(Host).Assembly.GetType(name) ?? typeof(Host).Assembly.GetType("UnityEngine." + name);
	}
}
