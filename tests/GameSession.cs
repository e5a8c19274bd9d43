using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The program as the start runs it (the example's scenes, prefabs and typed commands) against an in-process
// server stand-in on a free loopback port, answering from stubs/Server/data or one of its fixture sets.
public sealed class GameSession : IDisposable
{
	readonly List<string> _log = new List<string>();
	readonly string _dir = Path.Combine(Path.GetTempPath(), "session" + Guid.NewGuid().ToString("N"));
	readonly TextWriter _error = Console.Error;
	readonly Watch _thrown;
	public readonly GameServer Server;

	public GameSession(string fixtureSet = null)
	{
		_thrown = new Watch(_error, "[E] System.");
		Console.SetError(_thrown);
		Host.Reset();
		AndroidDevice.Reset();
		NManager.Instance.Close();
		NManagerNet.Instance.ClearCommonData();
		Server = new GameServer(0, Path.Combine(AppContext.BaseDirectory, "ServerData"), fixtureSet);
		Server.Log = line => { lock (_log) _log.Add(line); };
		Server.Start();
		Scenes.Setup(Path.Combine(_dir, "data"));
		// The game's data with the settings' addresses moved to this server's port.
		string resources = Path.Combine(_dir, "Resources");
		foreach (string file in Directory.GetFiles(Host.ResourceRoot, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(resources, Path.GetRelativePath(Host.ResourceRoot, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.WriteAllBytes(target, File.ReadAllBytes(file));
		}
		string settings = Path.Combine(resources, "Settings.txt");
		File.WriteAllText(settings, File.ReadAllText(settings).Replace("127.0.0.1:9000", "127.0.0.1:" + Server.Port));
		Host.ResourceRoot = resources;
		NManagerNet.Instance.HostAndPort = "127.0.0.1:" + Server.Port;
		Host.LoadScene("SceneIp");
		Host.Step();
	}

	// Typed lines, as at the start's prompt.
	public void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Command(line);
	}

	// Runs frames (with real time for the network) until done holds.
	public void Until(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++)
		{
			Thread.Sleep(5);
			Host.Step();
		}
		Assert.True(done());
	}

	// A fixture set of the tests' own (tests/Data/NAME), for the server stand-in.
	public static string TestSet(string name) { return Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../Data", name)); }

	// Whether game code has thrown (the host logs it and goes on, as Unity does).
	public bool Threw { get { return _thrown.Seen; } }

	public string Top { get { return NViewContainerBase.Instance.CurrentViewData("panelName") as string; } }

	public static T View<T>(string name) where T : NViewBase
	{
		return (T)NViewContainerBase.Instance.ViewByName(name);
	}

	// The text of the message box on top.
	public string Info()
	{
		Assert.Equal("UIInfo", Top);
		return View<UIInfo>("UIInfo")._text.text;
	}

	// Server log lines of one RPC ("RPC NAME ...").
	public List<string> Rpcs(string name)
	{
		lock (_log)
			return _log.Where(l => l.StartsWith("RPC " + name + " ")).ToList();
	}

	// Runs RPC-starting commands, then frames until the game has handled that RPC's reply (the net manager
	// logs "rpc NAME <- code N" just before it runs the reply's callbacks, in the same frame), and a few more.
	public void Rpc(string name, params string[] lines)
	{
		TextWriter error = Console.Error;
		Watch watch = new Watch(error, "rpc " + name + " <- code");
		Console.SetError(watch);
		try
		{
			Do(lines);
			Until(() => watch.Seen);
		}
		finally
		{
			Console.SetError(error);
		}
		for (int i = 0; i < 10; i++) { Thread.Sleep(5); Host.Step(); }
	}

	sealed class Watch : TextWriter
	{
		readonly TextWriter _inner;
		readonly string _start;
		public volatile bool Seen;

		public Watch(TextWriter inner, string start) { _inner = inner; _start = start; }
		public override Encoding Encoding { get { return _inner.Encoding; } }
		public override void WriteLine(string value)
		{
			Seen |= value != null && value.StartsWith(_start);
			_inner.WriteLine(value);
		}
	}

	// Guest login through the screens, to the lobby (with top on top).
	public GameSession Login(string top = "UIRushLevel")
	{
		LoginScreens();
		return Lobby(top);
	}

	// The screens up to the tap on the start button, as a guest or (ButtonAuthLogin) with the platform account.
	public void LoginScreens(string button = "ButtonGuestLogin")
	{
		Do("type ServerList 127.0.0.1:" + Server.Port, "send PPanelIp ButtonGo");
		Until(() => Top == "UIAuthLogin");
		Do("send UIAuthLogin " + button);
		Until(() => Top == "UIAnnouncement");
		Do("send UIAnnouncement ButtonClose", "send UILoginOperation ButtonLogin");
	}

	// Waits for the lobby with top on top; a new player's first tutorial step over the map is put away (TutorialTests
	// take it on).
	public GameSession Lobby(string top = "UIRushLevel")
	{
		Until(() => Host.CurrentScene == "SceneLobby" && NViewContainerBase.Instance != null && (Top == top || Top == "UIIntroduce"));
		if (Top != top)
			UIIntroduce.Close();
		Assert.Equal(top, Top);
		return this;
	}

	public void Dispose()
	{
		Server.Dispose();
		Host.Reset();
		NManager.Instance.Close();
		try { Directory.Delete(_dir, true); } catch (IOException) { }
		Console.SetError(_error);
	}
}

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void GuestReachesTheLobbyFromTheStart()
	{
		using (GameSession s = new GameSession())
		{
			Assert.Equal(new[] { "127.0.0.1:" + s.Server.Port }, Host.Find("ServerList").GetComponent<UIPopupList>().items); // the setting's
			s.Login();
			// The guest's token is saved and goes out in the header of the RPCs after the login.
			Assert.Contains("userToken: \"guest-token-10001\"", s.Rpcs("MtRankings").Single());
			Assert.Contains("guest-token-10001", File.ReadAllText(Path.Combine(Host.PersistentDataPath, "client.cfg")));
			Assert.Equal("Guest", NManagerRole.Instance.UserInfo.NickName);
			Assert.Equal(5, NManagerRole.Instance.Heart.Heart);
		}
	}

	[Fact]
	public void ARefusedLoginKeepsTheHandlersDialogWhoseOkGoesBackToTheLogin()
	{
		// Fixture set, port (0: the server's), dialog text, guest token after OK.
		foreach (string[] c in new[] { new[] { "guest-failed", "0", "Guest login failed. Please log in again.", "" },
			new[] { "locked", "0", "Your account is locked for 2 min 15 s.", "old-token" }, new[] { null, "1", "Network error(-1)", "old-token" } })
		{
			using (GameSession s = new GameSession(c[0]))
			{
				NManagerGame.Instance.GameConfig.GuestToken = "old-token";
				NManagerGame.Instance.WriteClientConfig();
				s.Do("type ServerList 127.0.0.1:" + (c[1] == "0" ? s.Server.Port.ToString() : c[1]), "send PPanelIp ButtonGo");
				s.Until(() => s.Top == "UIAuthLogin");
				s.Do("send UIAuthLogin ButtonGuestLogin");
				s.Until(() => s.Top == "UIAnnouncement");
				s.Rpc("MtGuestLogin", "send UIAnnouncement ButtonClose", "send UILoginOperation ButtonLogin");
				Assert.Equal(c[2], s.Info());
				s.Do("send UIInfo ButtonOk");
				s.Until(() => s.Top == "UIAuthLogin");
				Assert.Equal(c[3], NManagerGame.Instance.GameConfig.GuestToken);
			}
		}
	}
}
