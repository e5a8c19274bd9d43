// Stand-in for the game server: the console start. Usage: Server [port] [dataDir] [--set NAME]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

static class Program
{
	static void Main(string[] args)
	{
		List<string> plain = new List<string>();
		string set = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--set" && i + 1 < args.Length)
				set = Path.GetFileName(args[++i]); // a set of data/rpc by its name (the tests hand their own sets in by path)
			else
				plain.Add(args[i]);
		}
		int port = plain.Count > 0 ? int.Parse(plain[0]) : 9000;
		string dataDir = plain.Count > 1 ? plain[1] : Path.Combine(AppContext.BaseDirectory, "ServerData");
		using (GameServer server = new GameServer(port, Path.GetFullPath(dataDir), set))
		{
			server.Start();
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
