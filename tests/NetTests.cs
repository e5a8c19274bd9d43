/*
 * Sends RPCs through NManagerNet and loads files over HTTP through NManagerResource, then checks
 * what the server logged and what the game kept. A name passed to GameSession picks the server's
 * behaviour for that test: a dropped connection, a failed rank list or a partial config reply.
 * Each test waits with Until for the asynchronous replies before it asserts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.norbelio.ilovemt.proto.client;
using UnityEngine;
using Xunit;

// RPCs, their failures and the downloads, through the game's own code against the server stand-in.
[Collection("Engine")]
public class NetTests
{
	[Fact]
	public void LostGameOverOffersAResendThatSendsItAgain()
	{
		using (GameSession s = new GameSession("connection-lost").Login())
		{
			bool called = false;
			// The callback is only set to true, so the assert below proves that the failed call
			// never reported success.
			NManagerNet.Instance.SendMessage("MtGameOver", new NetCallbackMessage(r => called = true), MtClientConfigRequest.CreateBuilder().Build());
			s.Until(() => s.Top == "UIYesOrNo");
			// While the dialog is up, the failed request stays the one pending, which is why Yes
			// can send it again.
			Assert.Equal("MtGameOver", NManagerNet.Instance.SendingRequest().name);
			s.Do("send UIYesOrNo ButtonYes");
			// The retry counts as a second MtGameOver in the server's log.
			s.Until(() => s.Rpcs("MtGameOver").Count == 2);
			Assert.False(called);
		}
	}

	[Fact]
	public void AFailedRankListTakesTheLoadingSceneBackToLoginAndAnUnknownCodeReachesTheCallerWithoutADialog()
	{
		using (GameSession s = new GameSession("rankings-failed"))
		{
			s.LoginScreens();
			s.Until(() => Host.CurrentScene == "SceneLoading");
			s.Until(() => Host.CurrentScene == "SceneLogin" && s.Top == "UIAuthLogin");
			// The code starts at zero, so the wait ends as soon as any error code arrives.
			int code = 0;
			NManagerNet.Instance.SendMessage("MtRankings", new DelegateRPC((error, r) => code = error), MtRankingsRequest.CreateBuilder().Build());
			s.Until(() => code != 0);
			Assert.Equal(300, code);
			Assert.Equal("UIAuthLogin", s.Top); // no dialog
		}
	}

	[Fact]
	public void ConfigCheckSendsTheCachedMd5sAndMergesOnlyWhatComesBack()
	{
		using (GameSession s = new GameSession("config-partial"))
		{
			MtConfigCheckResponse cached = MtConfigCheckResponse.CreateBuilder()
				.SetMonster(MtDisplayMonsterResponse.CreateBuilder().AddMonster(Monster.CreateBuilder().SetResourceName("monster_01")))
				.SetPveInfo(MtPveInfoResponse.CreateBuilder().AddPveInfo(PveInfo.CreateBuilder().SetId(1)))
				.Build();
			NManagerResource.Instance.ConfigCheckResponse = cached;
			s.Login();
			// The request carries the MD5 of the Base64 of the cached monster list, which lets the
			// server decide what to send back.
			Assert.Contains("monsterList: \"" + NUtils.MD5(cached.Monster.ToByteString().ToBase64()) + "\"", s.Rpcs("MtConfigCheck").Single());
			MtConfigCheckResponse saved = MtConfigCheckResponse.ParseFrom(File.ReadAllBytes(Path.Combine(Host.PersistentDataPath, "ilovemt.cfg")));
			// The server answered with a new monster list, which replaces the cached one.
			Assert.Equal("monster_04", saved.Monster.GetMonster(0).ResourceName);
			// The server sent no pve info, so the cached entry is kept in the merged file.
			Assert.Equal(1, saved.PveInfo.GetPveInfo(0).Id);
			Assert.Equal("gift_key_2", NManagerGame.Instance.ClientConfig.GiftKey);
			Assert.NotNull(NManagerResource.Instance.PveInfoById(1));
		}
	}

	[Fact]
	public void ServerListProductListAndATextureComeOverHttpTheTextureOnce()
	{
		using (GameSession s = new GameSession())
		{
			int gets = 0;
			System.Action<string> log = s.Server.Log;
			// Wraps the server's log so that GETs for the avatar are counted while every line
			// still goes to the original log.
			s.Server.Log = line => { if (line.StartsWith("GET /avatar.png")) gets++; log(line); };
			bool? servers = null;
			object products = null;
			NManagerResource.Instance.LoadServerList(NCymevelData.GetGameInformationURL(), ok => servers = ok);
			NManagerResource.Instance.LoadProductInfo(NCymevelData.GetProductIdURL(), map => products = map);
			string url = "http://127.0.0.1:" + s.Server.Port + "/avatar.png";
			List<Texture> textures = new List<Texture>();
			// Two requests are made before either finishes, so they must share a single download.
			NManagerResource.Instance.Texture(url, textures.Add);
			NManagerResource.Instance.Texture(url, textures.Add);
			s.Until(() => servers != null && products != null && textures.Count == 2);
			// The third request comes after the download has finished and is answered from the
			// cache with the same Texture object.
			NManagerResource.Instance.Texture(url, textures.Add);
			Assert.True(servers);
			Assert.Equal("Local 2", NManagerResource.Instance.ServerInfos[1].gameservername);
			Assert.Equal(300, NManagerResource.Instance.ProductInfobyProductId("diamond_300").point);
			Assert.Equal(16, textures[2].width);
			Assert.Same(textures[0], textures[2]);
			// The whole test makes only one HTTP GET for the texture.
			Assert.Equal(1, gets);
			// The downloaded file is stored under the MD5 of its URL.
			Assert.True(File.Exists(Path.Combine(Host.PersistentDataPath, NUtils.MD5(url) + ".png")));
		}
	}
}
