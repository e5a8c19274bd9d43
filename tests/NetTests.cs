using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;
using Xunit;

using NRpcParams = System.Collections.Generic.List<System.Byte[]>;

// RPCs and downloads through the game's own code against the server stand-in (in-process, on a free
// loopback port, answering from stubs/Server/data or one of its fixture sets).
[Collection("Engine")]
public class NetTests : IDisposable
{
	readonly List<string> _serverLog = new List<string>();
	GameServer _server;
	string _dir;

	void Start(string fixtureSet = null)
	{
		if (_dir != null)
			Directory.Delete(_dir, true);
		Host.Reset();
		NManager.Instance.Close();
		NManagerNet.Instance.ClearCommonData();
		_server = new GameServer(0, Path.Combine(AppContext.BaseDirectory, "ServerData"), fixtureSet);
		_server.Log = line => { lock (_serverLog) _serverLog.Add(line); };
		_server.Start();
		// The game's data with the settings' addresses moved to this server's port.
		string dir = _dir = Path.Combine(Path.GetTempPath(), "nettests" + Guid.NewGuid().ToString("N"));
		CopyTree(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(dir, "Resources"));
		string settings = Path.Combine(dir, "Resources", "Settings.txt");
		File.WriteAllText(settings, File.ReadAllText(settings).Replace("127.0.0.1:9000", "127.0.0.1:" + _server.Port));
		Host.ResourceRoot = Path.Combine(dir, "Resources");
		Host.PersistentDataPath = Directory.CreateDirectory(Path.Combine(dir, "data")).FullName;
		Host.PrefabResolver = path =>
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Type type = typeof(NViewBase).Assembly.GetType(name);
			return Host.CreatePrefab(name, type != null && typeof(NViewBase).IsAssignableFrom(type) ? type : typeof(NViewBase));
		};
		NManagerNet.Instance.HostAndPort = "127.0.0.1:" + _server.Port;
	}

	public void Dispose()
	{
		_server.Dispose();
		Host.Reset();
		NManager.Instance.Close();
		Directory.Delete(_dir, true);
	}

	static void CopyTree(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target);
		}
	}

	// Runs frames until done holds (replies are handled in a frame on this thread).
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Host.Step();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	List<string> Logged(string start)
	{
		lock (_serverLog)
			return _serverLog.Where(l => l.StartsWith(start)).ToList();
	}

	static NContainerLogin LoginContainer()
	{
		return Host.CreatePlaceholder("Login", typeof(NContainerLogin)).GetComponent<NContainerLogin>();
	}

	static string TopView()
	{
		return NViewContainerBase.Instance.CurrentViewData("panelName") as string;
	}

	[Fact]
	public void RpcRoundTripCarriesTheHeaderAndBringsTheReply()
	{
		Start();
		NManagerNet.Instance.UpdateCommonData(MtMessageHeaderInfo.CreateBuilder().SetUserToken("tok-1").SetVersion("1.0.0").Build());
		NRpcParams results = null;
		NManagerNet.Instance.SendMessage("MtClientConfig", new NetCallbackMessage(r => results = r), MtClientConfigRequest.CreateBuilder().Build());
		Assert.Null(results); // only in a frame
		Until(() => results != null);
		Assert.Equal("gift_key", MtClientConfigResponse.ParseFrom(results[0]).Config.GiftKey);
		Assert.Contains("userToken: \"tok-1\"", Logged("RPC MtClientConfig").Single());
	}

	[Fact]
	public void GuestLoginSetsTheRoleTheHeaderAndTheSavedToken()
	{
		Start();
		bool? ok = null;
		NRequest.GuestLogin(result => ok = result);
		Until(() => ok != null);
		Assert.True(ok);
		Assert.Equal(10001, NManagerRole.Instance.UserInfo.PkUserId);
		Assert.Equal(5, NManagerRole.Instance.Heart.Heart);
		Assert.Contains("guest-token-10001", File.ReadAllText(Path.Combine(Host.PersistentDataPath, "client.cfg")));
		bool done = false;
		NRequest.NetClientConfig(() => done = true);
		Until(() => done);
		Assert.Contains("userToken: \"guest-token-10001\"", Logged("RPC MtClientConfig").Single());
	}

	[Fact]
	public void GuestFailedClearsTheSavedGuestTokenWhenItsDialogIsClosed()
	{
		Start("guest-failed");
		LoginContainer();
		NManagerGame.Instance.GameConfig.GuestToken = "old-token";
		NManagerGame.Instance.WriteClientConfig();
		bool? ok = null;
		NRequest.GuestLogin(result => ok = result);
		Until(() => ok != null);
		Assert.False(ok);
		Assert.Equal("UIInfo", TopView());
		NViewContainerBase.Instance.GameObjectByName("UIInfo").SendMessage("ButtonOk");
		// Back to login with every manager closed: the token is read back from the device.
		Assert.Equal(string.Empty, NManagerGame.Instance.GameConfig.GuestToken);
	}

	[Fact]
	public void LostGameOverOffersAResendThatSendsItAgain()
	{
		Start("connection-lost");
		LoginContainer();
		bool called = false;
		NManagerNet.Instance.SendMessage("MtGameOver", new NetCallbackMessage(r => called = true), MtClientConfigRequest.CreateBuilder().Build());
		Until(() => TopView() == "UIYesOrNo");
		Assert.Equal("MtGameOver", NManagerNet.Instance.SendingRequest().name);
		NViewContainerBase.Instance.GameObjectByName("UIYesOrNo").SendMessage("ButtonYes");
		Until(() => Logged("RPC MtGameOver").Count == 2);
		Assert.False(called);
	}

	[Fact]
	public void AnUnknownCodeReachesTheCallerWithoutADialog()
	{
		Start("rankings-failed");
		LoginContainer();
		int code = 0;
		NManagerNet.Instance.SendMessage("MtRankings", new DelegateRPC((error, r) => code = error), MtRankingsRequest.CreateBuilder().Build());
		Until(() => code != 0);
		Assert.Equal(300, code);
		Assert.Equal("PanelInitName***", TopView()); // no dialog
	}

	[Fact]
	public void ConfigCheckSendsTheCachedMd5sAndMergesOnlyWhatComesBack()
	{
		Start("config-partial");
		MtConfigCheckResponse cached = MtConfigCheckResponse.CreateBuilder()
			.SetMonster(MtDisplayMonsterResponse.CreateBuilder().AddMonster(Monster.CreateBuilder().SetResourceName("monster_01")))
			.SetPveInfo(MtPveInfoResponse.CreateBuilder().AddPveInfo(PveInfo.CreateBuilder().SetId(1)))
			.Build();
		NManagerResource.Instance.ConfigCheckResponse = cached;
		bool done = false;
		NRequest.NetConfigCheck(() => done = true);
		Until(() => done);
		Assert.Contains("monsterList: \"" + NUtils.MD5(cached.Monster.ToByteString().ToBase64()) + "\"", Logged("RPC MtConfigCheck").Single());
		MtConfigCheckResponse saved = MtConfigCheckResponse.ParseFrom(File.ReadAllBytes(Path.Combine(Host.PersistentDataPath, "ilovemt.cfg")));
		Assert.Equal("monster_04", saved.Monster.GetMonster(0).ResourceName);
		Assert.Equal(1, saved.PveInfo.GetPveInfo(0).Id);
		Assert.Equal("gift_key_2", NManagerGame.Instance.ClientConfig.GiftKey);
		Assert.NotNull(NManagerResource.Instance.PveInfoById(1));
	}

	[Fact]
	public void LoadingSceneGoesToTheLobbyAfterTheRankListOrBackToLoginWhenItFails()
	{
		foreach (string set in new[] { null, "rankings-failed" })
		{
			Start(set);
			Host.RegisterScene("SceneLoading", () => Host.CreatePlaceholder("Loading", typeof(NViewContainerLoading)));
			Host.RegisterScene("SceneLobby", () => { });
			Host.RegisterScene("SceneLogin", () => { });
			NManagerScene.RunLobbyScene();
			Until(() => Host.CurrentScene == (set == null ? "SceneLobby" : "SceneLogin"));
			Assert.Equal(set == null ? 8800 : 0, NManagerRole.Instance.UserInfo.WeekScore);
			_server.Dispose();
		}
	}

	[Fact]
	public void ServerListProductListAndATextureComeOverHttpTheTextureOnce()
	{
		Start();
		bool? servers = null;
		object products = null;
		NManagerResource.Instance.LoadServerList(NCymevelData.GetGameInformationURL(), ok => servers = ok);
		NManagerResource.Instance.LoadProductInfo(NCymevelData.GetProductIdURL(), map => products = map);
		string url = "http://127.0.0.1:" + _server.Port + "/avatar.png";
		List<Texture> textures = new List<Texture>();
		NManagerResource.Instance.Texture(url, textures.Add);
		NManagerResource.Instance.Texture(url, textures.Add);
		Until(() => servers != null && products != null && textures.Count == 2);
		NManagerResource.Instance.Texture(url, textures.Add);
		Assert.True(servers);
		Assert.Equal("Local 2", NManagerResource.Instance.ServerInfos[1].gameservername);
		Assert.Equal(300, NManagerResource.Instance.ProductInfobyProductId("diamond_300").point);
		Assert.Equal(16, textures[2].width);
		Assert.Same(textures[0], textures[2]);
		Assert.Single(Logged("GET /avatar.png"));
		Assert.True(File.Exists(Path.Combine(Host.PersistentDataPath, NUtils.MD5(url) + ".png")));
	}
}
