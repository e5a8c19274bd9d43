/*
 * Central store for game resources and configuration, created once through Instance and registered
 * with NManagerBase. Init attaches an NResourceHelper to a new GameObject, then loads bundled
 * data: skill props, monster info, sound types and share items from protobuf text assets, level
 * maps from XML, and the saved game config through the helper. Remote textures are keyed by the
 * MD5 of their URL. Texture answers from the cache or queues a callback that PushResource runs
 * when the image arrives. Server lists and product info load through the helper unless already
 * present, and other tables arrive through setters and Push methods.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using MiniJSON;
using System.Runtime.InteropServices;
using System.Xml;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// 公告信息格式
/// </summary>
public class NAnnouncementInfo
{
    public string infotitle;
    public string infocontent;
}
/// <summary>
/// 游戏服务器信息格式
/// </summary>
public class NServerInfo
{
    public int gameserverid;      //服务器ID
    public string gameservername;      //服务器名称
    public string gameserverip;      //游戏ip
    public string gameserverurl;      //静态资源加载地址
    public int port;      //端口
    public int status;      //状态
    public int index;      //索引（为了和服务器协定没有放在数组中）
}
/// <summary>
/// 商品信息结构
/// </summary>
public class NProductInfo
{
//    [
//    {
//        "rateId":0,
//        "productId":服务器返回的商品ID,
//        "price":"购买需要定额",
//        "priceName":"富商之流",
//        "point":获得的元宝数量,
//        "gift":"赠送礼品",
//        "type":0 -> 游戏中提供的利润点 1 -> 游戏中未提供的利润点
//    }
//    ]
    public int rateId;
    public string productId;
    public string price;
    public string priceName;
    public int point;
    public string gift;
    public int type;
}
/// <summary>
/// 地图配置
/// </summary>
public class NLevelMapInfo : NDataElement
{
    //个人配置信息项目
    public List<int> itemIDList = new List<int>();
    // Per level, at the same index as itemIDList: map position, card type, name text key,
    // rainbow count and background.
    public List<Vector3> itemPosList = new List<Vector3>();
    public List<int> itemTypeList = new List<int>();
    public List<int> itemNameLevel = new List<int>();
    public List<int> itemRainbowNumList = new List<int>();
    public List<string> itemBgNameList = new List<string>();

    /// <summary>
    /// Each call appends one level to every parallel list. The node's inner text gives the level
    /// id, and the pos, type, name, rainbow and bg attributes fill the other lists. All five
    /// attributes are required: a missing one makes Attributes[...] null, and reading Value then
    /// throws.
    /// </summary>
    public override void Load(XmlNode node)
    {
        base.Load(node);
        itemIDList.Add (int.Parse (node.InnerText));
        itemPosList.Add (ilovemt.Utility.VectorUtility.Parse (node.Attributes["pos"].Value));
        itemTypeList.Add (int.Parse (node.Attributes["type"].Value));
        itemNameLevel.Add (int.Parse (node.Attributes["name"].Value));
        itemRainbowNumList.Add (int.Parse (node.Attributes["rainbow"].Value));
        itemBgNameList.Add (node.Attributes["bg"].Value);
    }

}
/// <summary>
/// NData collection type for level map data; Init fills levelMapInfos from
/// NGlobal.LevelMapInfoPath.
/// </summary>
public class NLevelMapInfoList : NData<NLevelMapInfo> { }
public class NManagerResource : NManagerBase
{
    private NResourceHelper _helper;

    public Dictionary<int, Texture> monsterTXSprite = new Dictionary<int, Texture>();
    public Dictionary<int, Texture> monsterJieSprite = new Dictionary<int, Texture>();
    public Dictionary<int, Texture> monsterJieIcon = new Dictionary<int, Texture>();

    public Dictionary<int, Texture> heroClassSprite = new Dictionary<int, Texture>();

    public enum EffectSoundType { ES_NORMAL, ES_IMPORTANT, };

    //资源地址映射
    private Dictionary<string, Texture> _textureMap = new Dictionary<string, Texture>();
    //资源委托映射
    private Dictionary<string, DelegateTexture> _textureDelegateMap = new Dictionary<string, DelegateTexture>();
    //机甲等级排名列表
    private Dictionary<int, MtSysRankingsDetail> _sysRankItemMap = new Dictionary<int, MtSysRankingsDetail>();
    //动物等级排名列表
    private ArrayList _listAnimalRank = new ArrayList();
    //技能
    private List<LocalSkillPropInfo> _listSkillProp = new List<LocalSkillPropInfo>();
    
    //服务器信息列表
    private List<NServerInfo> _listServerInfos = new List<NServerInfo>();
    //商品信息列表
    private Dictionary<string, NProductInfo> _mapProductInfo = new Dictionary<string, NProductInfo>();
    //分享
    private Dictionary<PConfig.EShareMessageType, PConfig.SocialShareItem> _socialShareMap = new Dictionary<PConfig.EShareMessageType, PConfig.SocialShareItem>();
    //游戏配置数据
    MtConfigCheckResponse _gameConfigData = MtConfigCheckResponse.DefaultInstance;
    /// <summary>
    /// PVE level info by id. The whole map is replaced through PveInfoMap and read through
    /// PveInfoCount and PveInfoById.
    /// </summary>
    Dictionary<int, PveInfo> _pveInfoMap = new Dictionary<int, PveInfo>();
    /// <summary>
    /// Materials by id; GetMaterialItem_Save packs all of them into one response.
    /// </summary>
    Dictionary<int, MtMaterialItem> _materialMap = new Dictionary<int, MtMaterialItem>();

    //道具列表
    Dictionary<int, MtItemInfo> _itemInfoMap = new Dictionary<int, MtItemInfo>();

    //声音处理
    Dictionary<string, int> _effectSountMap = new Dictionary<string, int>();

    //资源
    public static NManagerResource Instance
    {
        get
        {
            NManagerResource nManagerResouce = NManagerBase.GetManagerByType(EManagerType.EMT_Resource) as NManagerResource;
            if (nManagerResouce == null)
            {
                nManagerResouce = new NManagerResource();
                // The manager is registered before Init runs, so any Instance read made during
                // Init returns this object instead of building another.
                NManagerBase.SetManagerByType(EManagerType.EMT_Resource, nManagerResouce);
                nManagerResouce.Init();
            }
            return nManagerResouce;
        }
    }
    /// <summary>
    /// Level map data loaded once in Init; LevelByLevelId and LevelIndexByLevelId search it.
    /// </summary>
    public NLevelMapInfoList levelMapInfos = new NLevelMapInfoList ();
    public Dictionary<string, Texture> levelMapTextrues = new Dictionary<string, Texture>();
    private NManagerResource() { }

    public List<LocalSkillPropInfo> SkillPropList
    {
        get
        {
            return _listSkillProp;
        }
    }

    public MtConfigCheckResponse ConfigCheckResponse
    {
        get
        {
            return _gameConfigData;
        }
        set
        {
            _gameConfigData = value;
            // Every assignment also saves the config to disk. PushLocalGameConfig writes the field
            // directly, so loading the saved file does not write it back.
            WriteLocalGameConfig();
        }
    }

    public List<NServerInfo> ServerInfos
    {
        get
        {
            return _listServerInfos;
        }
    }

    /// <summary>
    /// 获得商品信息列表
    /// </summary>
    /// <returns>The product infos.</returns>
    public Dictionary<string, NProductInfo> MapProductInfos {
        get {
            return _mapProductInfo;
        }
        set {
            _mapProductInfo = value;
        }
    }
    
    public Dictionary<int, PveInfo> PveInfoMap
    {
        // Replaces the whole map with the given dictionary. There is no getter, so reads go
        // through PveInfoCount and PveInfoById.
        set { _pveInfoMap = value; }
    }

    public Dictionary<int, MtMaterialItem> MaterialMap
    {
        get { return _materialMap; }
        set { _materialMap = value; }
    }

    public MtMaterialResponse GetMaterialItem_Save()
    {
        MtMaterialResponse.Builder builder = MtMaterialResponse.CreateBuilder();

        // Packs every material currently held into a new MtMaterialResponse, in dictionary
        // enumeration order. An empty map gives a response with no materials.
        foreach(MtMaterialItem item in MaterialMap.Values)
        {
            builder.AddMaterial(item);
        }

        return builder.Build();
    }

    public Dictionary<int, MtItemInfo> ItemMap
    {
        // Replaces the whole item map; ItemShop and ItemInfoById read it.
        set { _itemInfoMap = value; }
    }

    /// <summary>
    /// 通过资源名查询支持多语言资源名
    /// </summary>
    /// <returns>多语言资源名</returns>
    /// <param name="spriteName">资源名.</param>
    public static string SpriteName(string spriteName)
    {
        // The text before the first underscore is checked against known languages. If it is one,
        // it is replaced by the current language; otherwise the current language is added as a
        // prefix. With current language "en", "fr_title" becomes "en_title" when "fr" is known,
        // and "btn_ok" becomes "en_btn_ok". A name with no underscore is logged and returned
        // unchanged.
        int nIndex = spriteName.IndexOf("_");
        if (nIndex == -1)
        {
            Log.Error("{0} has no '_'!", spriteName);
            return spriteName;
        }
        if (NLanguageManager.LanguageInMap (spriteName.Substring (0, nIndex)))
        {
            return (NLanguageManager.Instance.Language + spriteName.Substring (nIndex));
        }
        return string.Format ("{0}_{1}", NLanguageManager.Instance.Language, spriteName);
    }

    private void Init()
    {
		// The helper must exist before the loads below, because LoadLocalGameConfig hands its work
		// to it.
		GameObject gameObject = new GameObject("ResourceHelper");
		_helper = gameObject.AddComponent<NResourceHelper>();
        _textureMap.Clear();

        LoadSkillPropInfo();
        LoadMonsterInfo();
        LoadEffectSoundData();
        LoadSocialShare();
        LoadInfoList<NLevelMapInfo>(this.levelMapInfos, NGlobal.LevelMapInfoPath);
        LoadLocalGameConfig();
    }


    private void LoadInfoList<T>(NData<T> pInfoList,string sPath) where T: NDataElement ,new()
    {
        UnityEngine.Object res = Resources.Load(sPath);
        TextAsset textAsset = res as TextAsset;
        // A missing or non-text asset leaves pInfoList unchanged.
        if (textAsset != null)
        {
            pInfoList.Load(textAsset.bytes);
        }
        Resources.UnloadAsset(textAsset);
    }
    /// <summary>
    /// 关卡Map数据
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public NLevelMapInfo LevelByLevelId(int levelId)
    {
        // Scans every element and every id in it, and returns the first element whose itemIDList
        // contains levelId. If none does, it logs and returns null.
        for (int i = 0; i < levelMapInfos.Count; i++)
        {
            NLevelMapInfo levelMapInfo = levelMapInfos.GetElementByIndex(i);
            for (int j = 0; j < levelMapInfo.itemIDList.Count; j++)
            { 
                if(levelMapInfo.itemIDList[j] == levelId)
                {
                    return levelMapInfo;
                }
            }
        }
        Log.Error("LevelByLevelId do't find id {0}!", levelId);
        return null;
    }

    public int LevelIndexByLevelId(int levelId)
    {
        NLevelMapInfo levelMapInfo = LevelByLevelId(levelId);
        if (levelMapInfo == null)
        {
            Log.Error("LevelIdexByLevelId  == null");
            return 0;
        }

        // The returned index is the level's position in the element's parallel lists, so it can
        // index itemPosList, itemTypeList and the others. 0 is returned both for the first
        // position and for an unknown id; only the log tells them apart.
        for (int i = 0; i < levelMapInfo.itemIDList.Count; i++)
        {
            if (levelMapInfo.itemIDList[i] == levelId)
            {
                return i;
            }
        }

        Log.Error("LevelIdexByLevelId == nulll 2");

        return 0;

    }
    public string SocialShareText(PConfig.EShareMessageType shareType, params object[] values)
    {
        // The stored text key is resolved by the language manager with values filled in. An
        // unknown share type is logged and its enum name is returned.
        if (_socialShareMap.ContainsKey(shareType))
        {
            return NLanguageManager.TextByKeyAndValue(_socialShareMap[shareType].ShareTextIndex, values);
        }
        Log.Error("SocialShareText {0} Error", shareType);
        return shareType.ToString();
    }

    public string SocialShareLinkUrl(PConfig.EShareMessageType shareType, params object[] param)
    {
        if (_socialShareMap.ContainsKey(shareType))
        {
            string linkUrl = _socialShareMap[shareType].LinkUrl;
            try
            {
                // Formatting happens in two passes. First the stored URL's placeholders are filled
                // from param, then "?type={0}" is appended and filled with the client's ShareType.
                // For example, "share/{0}" with param 7 and ShareType 2 gives "share/7", then
                // "share/7?type=2". On a format exception, the string is returned as far as it
                // got.
                linkUrl = string.Format(linkUrl, param);
                linkUrl += "?type={0}";
                linkUrl = string.Format(linkUrl, NManagerGame.Instance.ClientConfig.ShareType);
            }
            catch (Exception ex)
            {
                Log.Error("SocialShareLinkUrl Exception : {0}", ex.Message);
            }
            
            return linkUrl;
        }

        Log.Error("SocialShareLinkUrl {0} Error!", shareType);
        return string.Empty;
    }

    public void Texture(string url, DelegateTexture resourceDelegate)
    {
        string md5ofUrl = NUtils.MD5(url);
        // A cache hit answers at once through the delegate. A miss, including a URL whose download
        // is still running, goes to LoadResource to start a download or join the running one.
        if (!_textureMap.ContainsKey(md5ofUrl))
        {
            LoadResource(url, resourceDelegate);
        }
        else if (resourceDelegate != null)
        {
            resourceDelegate(_textureMap[md5ofUrl]);
        }
    }

    private void LoadResource(string url, DelegateTexture resourceDelegate)
    {
        string md5string = NUtils.MD5(url);
        // Only the first request for a URL starts a download, and later requests join the same
        // delegate chain. A null first delegate starts the chain empty.
        if (!_textureDelegateMap.ContainsKey(md5string))
        {
            DelegateTexture usedDelegate = resourceDelegate ?? delegate { };
            _textureDelegateMap.Add(md5string, usedDelegate);
            _helper.LoadResource(url);
        }
        else
        {
            // Combining with a null delegate leaves the chain unchanged.
            _textureDelegateMap[md5string] += resourceDelegate;
        }
    }

    public void PushResource(string url, Texture2D texture)
    {

        string md5ofUrl = NUtils.MD5(url);
        // The image is saved as a PNG under persistentDataPath, named by the URL's MD5, and only
        // when that file does not already exist.
        string localPath = string.Format("{0}/{1}.png", UnityEngine.Application.persistentDataPath, md5ofUrl);
        if (texture != null)
        {
            _textureMap.Add(md5ofUrl, texture);
            if (_textureDelegateMap.ContainsKey(md5ofUrl))
            {
                // Runs every callback queued for this URL with the new texture.
                _textureDelegateMap[md5ofUrl](texture);
            }
            if (!System.IO.File.Exists(localPath))
            {
                System.IO.File.WriteAllBytes(localPath, texture.EncodeToPNG());
            }
        }
        else
        {
            Log.Error("Loading resource url:{0} error!", url);
        }
        // This runs on both success and failure. On failure the waiting callbacks are dropped
        // without being called, and the next request for the URL starts a new download.
        _textureDelegateMap.Remove(md5ofUrl);
    }

    public void LoadLocalGameConfig()
    {
        _helper.LoadLocalConfig();
    }

    public void PushLocalGameConfig(byte[] result)
    {
        try
        {
            // A parse failure is logged and the previous config stays in place, which is
            // MtConfigCheckResponse.DefaultInstance at first.
            _gameConfigData = MtConfigCheckResponse.ParseFrom(result);
        }
        catch (Exception ex)
        {
            Log.Error("PushLocalGameConfig Exception : {0}", ex.Message);
        }
    }

    private void WriteLocalGameConfig()
    {
        // The setter can store null, which is skipped here. Write errors are logged rather than
        // thrown.
        if (_gameConfigData != null)
        {
            try
            {
                string localPath = string.Format("{0}/ilovemt.cfg", Application.persistentDataPath);
                System.IO.File.WriteAllBytes(localPath, _gameConfigData.ToByteArray());
            }
            catch (Exception ex)
            {
                Log.Error("WriteLocalGameConfig Error : {0}", ex.Message);
            }
        }
    }

    void LoadLocalData(string name, Google.ProtocolBuffers.IBuilderLite builder, Callback<Google.ProtocolBuffers.IBuilderLite> callback)
    {
        // Reads a protobuf text-format asset from Resources into builder and passes the same
        // builder to callback. Any failure, including a missing asset or an exception inside
        // callback, is logged and ends the load; entries the callback already stored are kept.
        try
        {
            TextAsset textAsset = Resources.Load(name) as TextAsset;
            Google.ProtocolBuffers.TextFormat.Merge(textAsset.text, builder);
            callback(builder);
        }
        catch(Exception ex)
        {
            Log.Error("LoadLocalData {0} Error : {1}", name, ex.Message);
        }
    }

    void LoadSocialShare()
    {
        LoadLocalData("SocialShare", PConfig.SocialShare.CreateBuilder(), (Google.ProtocolBuffers.IBuilderLite param) => 
        {
            PConfig.SocialShare.Builder builder = param as PConfig.SocialShare.Builder;
            foreach (PConfig.SocialShareItem shareItem in builder.ShareArrayList)
            {
                // Add throws on a repeated ShareType. LoadLocalData catches the exception, so
                // items after the repeat are not loaded.
                _socialShareMap.Add(shareItem.ShareType, shareItem);
            }
        });
    }

    //加载技能
    private void LoadSkillPropInfo()
    {
        LoadLocalData("SkillProp", LoacalSkillPropInfoArray.CreateBuilder(), (Google.ProtocolBuffers.IBuilderLite param) =>
        {
            LoacalSkillPropInfoArray.Builder builder = param as LoacalSkillPropInfoArray.Builder;
            foreach (LocalSkillPropInfo skillPropInfo in builder.SkillPropInfoList)
            {
                // Entries are appended to the same list that SkillPropList exposes.
                SkillPropList.Add(skillPropInfo);
            }
        });
    }
    //加载音效
    private void LoadEffectSoundData()
    {
        // The map is cleared first. Within the asset, a later entry with the same Name overwrites
        // an earlier one.
        _effectSountMap.Clear();
        LoadLocalData("EffectSoundArray", LocalEffectSoundInfoArray.CreateBuilder(), (Google.ProtocolBuffers.IBuilderLite param) =>
        {
            LocalEffectSoundInfoArray.Builder builder = param as LocalEffectSoundInfoArray.Builder;
            foreach (LocalEffectSoundInfo effectSoundInfo in builder.EffectSoundArrayList)
            {
                _effectSountMap[effectSoundInfo.Name] = effectSoundInfo.Type;
            }
        });
    }

    /// <summary>
    /// 获取关卡数量
    /// </summary>
    /// <returns></returns>
    public int PveInfoCount()
    {
        return _pveInfoMap.Count;
    }
    public PveInfo PveInfoById(int id)
    {
        if (_pveInfoMap.ContainsKey(id))
        {
            return _pveInfoMap[id];
        }
        Log.Info("PveInfoById {0} == null", id);
        return null;
    }
    public MtMaterialItem MaterialById(int materialId)
    {
        if (_materialMap.ContainsKey(materialId))
        {
            return _materialMap[materialId];
        }

        Log.Error("MaterialBy id ({0}) == null", materialId);
        return null;
    }

    public List<int> ItemShop()
    {
        List<int> itemList = new List<int>();

        foreach (int id in _itemInfoMap.Keys)
        {
            MtItemInfo item = _itemInfoMap[id];
            // An item is offered once its UnlockLevel is positive and no higher than the player's
            // level. At level 5, unlock levels 0, 3 and 7 give only the item with 3. The result
            // follows dictionary enumeration order.
            if (item.UnlockLevel>0 && item.UnlockLevel <= NManagerRole.Instance.UserInfo.Level)
            {
                itemList.Add(id);
            }
        }

        return itemList;
    }

    public MtItemInfo ItemInfoById(int itemId)
    {
        if (_itemInfoMap.ContainsKey(itemId))
        {
            return _itemInfoMap[itemId];
        }
        Log.Error("Item By Id ({0}) == null", itemId);
        return null;
    }

    /// <summary>
    /// 获取Item等级排名数量
    /// </summary>
    /// <returns></returns>
    public int SysRankListCount()
    {
        return _sysRankItemMap.Count;
    }
    /// <summary>
    /// 获取Item的等级排名
    /// </summary>
    /// <returns></returns>
    public MtSysRankingsDetail SysRankByLevel(int level)
    {
        MtSysRankingsDetail sysRankItemDetail = null;
        // TryGetValue already sets the result. A level that is not present gives null after a log
        // entry.
        if (_sysRankItemMap.TryGetValue(level, out sysRankItemDetail))
        {
            sysRankItemDetail = _sysRankItemMap[level];
        }
        else
        {
            Log.Error("This Level {0} SysRankListItem no find!", level);
        }

        return sysRankItemDetail;
    }
    /// <summary>
    /// 获得动物等级排名数量
    /// </summary>
    /// <returns></returns>
    public int AnimalRankCount()
    {
        return _listAnimalRank.Count;
    }
    /// <summary>
    /// 对Item排名列表进行追加
    /// </summary>
    /// <param name="item"></param>
    public void PushSysRank(MtSysRankingsDetail item)
    {
        if (item != null)
        {
            // Keyed by Level; pushing a second item with the same Level throws ArgumentException.
            _sysRankItemMap.Add(item.Level, item);
        }
    }
    /// <summary>
    /// 对动物排名列表进行追加
    /// </summary>
    /// <param name="item"></param>
    public void PushAnimalRank(MtCardRankDetail item)
    {
        if (item != null)
        {
            // Kept in push order, and AnimalRankByQuality returns the first item with a matching
            // Quality.
            _listAnimalRank.Add(item);
        }
    }
    /// <summary>
    /// 返回动物排名
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public MtCardRankDetail AnimalRankByQuality(int quality)
    {
        for (int i = 0; i < _listAnimalRank.Count; ++i)
        {
            MtCardRankDetail item = _listAnimalRank[i] as MtCardRankDetail;
            if (item.Quality == quality)
            {
                return item;
            }
        }
        Log.Warning("AnimalRankByQuality == null");

        return null;
    }
    /// <summary>
    /// 获得动物排名
    /// </summary>
    /// <param name="currentExp"></param>
    /// <param name="currentQuality"></param>
    /// <returns></returns>
    public int GetAnimalFusionedLevel(int currentExp, int currentQuality)
    {
        MtCardRankDetail animalRankDetail = AnimalRankByQuality(currentQuality);
        if (animalRankDetail != null)
        {
            // The result is the 1-based position of the first Exp threshold above currentExp,
            // reading the thresholds as ascending. With Exps 100, 250 and 500: 50 gives 1, 100
            // gives 2 and 499 gives 3. An exp of 500 or more, a negative exp or an unknown quality
            // falls through to 0 with error logs.
            for (int i = 0; i < animalRankDetail.ItemCount; ++i)
            {
                if (i == 0)
                {
                    if (currentExp < animalRankDetail.GetItem(i).Exp && currentExp >= 0)
                    {
                        return i + 1;
                    }
                }
                else if (currentExp >= animalRankDetail.GetItem(i - 1).Exp && currentExp < animalRankDetail.GetItem(i).Exp)
                {
                    return i + 1;
                }
            }
        }
        else
        {
            Log.Error("GetAnimalFusionedLevel ==null");
        }
        Log.Error("GetAnimalFusionedLevel == 0");
        return 0;
    }

   public bool IsImportantSound(string soundName)
   {
          	
        // Null, empty and unlisted names count as not important; only a stored type equal to
        // ES_IMPORTANT (1) counts as important.
        if (soundName == null || soundName == string.Empty)
        {
            return false;
        }
        int soundType = 0;
        if (_effectSountMap.TryGetValue(soundName, out soundType))
        {
            return soundType == (int)EffectSoundType.ES_IMPORTANT;
        }
        return false;   
	  
   }//IsImportantSound

	/// <summary>
	/// 加载商品列表
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="loadDelegate">Callback.</param>
    public void LoadProductInfo(string url, Callback<object> loadDelegate)
    {
        // Once any product is stored, the callback runs at once with the dictionary itself;
        // otherwise the helper loads the list from url.
        if (_mapProductInfo.Count != 0)
        {
            loadDelegate(_mapProductInfo);
                    }
        else
        {
            _helper.LoadProductInfo(url, loadDelegate);
        }
    }

    public bool IsLoadProductInfo()
    {
        return _mapProductInfo.Count > 0 ? true : false;
    }

    public NProductInfo ProductInfobyProductId(string productId)
    {

        if (_mapProductInfo.ContainsKey(productId))
        {
            return _mapProductInfo[productId];
        }

        Log.Error("ProductInfoByProductId not find!  <{0}>", productId);
        return null;
    }
    /// <summary>
    /// 加载服务器列表
    /// </summary>
    /// <param name="url"></param>
    /// <param name="callback"></param>
    public void LoadServerList(string url,Callback<bool> callback)
    {
        // A non-empty list counts as loaded, so callback(true) runs at once and the list is not
        // refreshed.
        if (_listServerInfos.Count > 0)
        {
            callback(true);
        }
        else
        {
            _helper.LoadServerList(url, callback);
        }
    }

    public int ServerIndexByServerId(string serverId)
    {
        int nIndex = -1;
        for (int i = 0; i < _listServerInfos.Count;++i)
        {
            // Compares the id's decimal text with serverId, so "12" matches id 12 but "012" does
            // not. Returns -1 when nothing matches.
            if (_listServerInfos[i].gameserverid.ToString() == serverId)
            {
                nIndex = i;
                break;
            }
        }
        return nIndex;
    }

    public override void Close()
    {
        // Stops any coroutines running on the helper component.
        _helper.StopAllCoroutines();
    }

    #region MonsterData

    //本周怪物列表
    private List<NMonsterdata> _listMonster = new List<NMonsterdata>();
    //本地怪物配置表
    private Dictionary<string, LocalMonsterInfo> _monsterInfoMap = new Dictionary<string, LocalMonsterInfo>();

    /// <summary>
    /// 本周开启怪物信息
    /// </summary>
    public List<NMonsterdata> MonsterList
    {
        get
        {
            return _listMonster;
        }
    }
    /// <summary>
    /// 根据位置索引查询怪物信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public NMonsterdata MonsterDataByPlace(int index)
    {
        NMonsterdata monsterdata = null;
        try
        {
            // index is 1-based: place 1 reads element 0. An out-of-range place is logged and gives
            // null.
            monsterdata = MonsterList[index - 1];
        }
        catch (Exception ex)
        {
            Log.Error("MonsterDataByPlace : {0} Error : {1}", index, ex.Message);
        }

        return monsterdata;
    }
    /// <summary>
    /// 返回本周开启怪物数量
    /// </summary>
    /// <returns></returns>
    public int MonsterCount()
    {
        return MonsterList.Count;
    }
    /// <summary>
    /// 本周怪物列表压入
    /// </summary>
    /// <param name="monster"></param>
    public void PushMonsterInfo(com.norbelio.ilovemt.proto.client.Monster monster)
    {
        NMonsterdata monsterData = new NMonsterdata();
        monsterData.mostermaininfo = monster;
        // Local info is attached only when a config entry with the same ResourceName was loaded;
        // otherwise mosterlocalinfo stays null. Init loads that table before Instance returns, so
        // it is in place for pushes made through Instance.
        if (_monsterInfoMap.ContainsKey(monster.ResourceName))
        {
            monsterData.mosterlocalinfo = _monsterInfoMap[monster.ResourceName];
        }
        MonsterList.Add(monsterData);
    }

    public LocalMonsterInfo GetMonsterInfo(string resourceName)
    {
        LocalMonsterInfo monsterInfo = null;
        // An unknown resource name gives null without a log entry.
        if (_monsterInfoMap.TryGetValue(resourceName, out monsterInfo))
        {
            return monsterInfo;
        }
        return null;
    }
    #endregion

    #region MonsterData
    /// <summary>
    /// 加载怪物配置表
    /// </summary>
    private void LoadMonsterInfo()
    {
        LoadLocalData("MonsterArray", LocalMonsterInfoArray.CreateBuilder(), (Google.ProtocolBuffers.IBuilderLite param) =>
        {
            LocalMonsterInfoArray.Builder builder = param as LocalMonsterInfoArray.Builder;
            foreach (LocalMonsterInfo monsterInfo in builder.MonsterArrayList)
            {
                // Keyed by ResourceName; a later entry with the same name replaces an earlier one.
                _monsterInfoMap[monsterInfo.ResourceName] = monsterInfo;
            }
        });
    }
    #endregion
}//NManagerResource
