// Stand-in for the game server: RPCs come as HTTP POSTs of an MtRpcRequest and are answered from fixture files; GETs serve static files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Google.ProtocolBuffers;
using com.norbelio.ilovemt.proto.client;

/// <summary>
/// Listens on http://127.0.0.1:PORT/. A POST (any path) answers the RPC named in the envelope from
/// DATA/rpc/SET/NAME.txt, or DATA/rpc/NAME.txt when there is no fixture set or the set has no such
/// file; a SET that is a full path is a folder of its own (how a test hands in its fixtures). A fixture file is:
///   RESPONSE_TYPE [REQUEST_TYPE]   (type names of the game's messages; "none" for no result)
///   code: N                        (optional; a non-zero code makes the RPC fail)
///   the response in protobuf text format
///   ---                            (optional: a second result follows, its type on its first line)
/// A missing fixture answers code 1 (SERVER_ERROR). A GET serves DATA/www/PATH.
/// </summary>
public sealed class GameServer : IDisposable
{
	static readonly Dictionary<string, Type> messageTypes = typeof(MtRpcRequest).Assembly.GetTypes()
		.Where(t => typeof(IMessageLite).IsAssignableFrom(t) && !t.IsAbstract)
		.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

	readonly HttpListener listener = new HttpListener();
	readonly string dataDir, fixtureSet;

	public int Port { get; private set; }
	// Where each log line goes (standard output by default).
	public Action<string> Log = Console.WriteLine;

	// Port 0 takes a free one.
	public GameServer(int port, string dataDir, string fixtureSet)
	{
		this.dataDir = dataDir;
		this.fixtureSet = fixtureSet;
		Port = port != 0 ? port : FreePort();
		listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
	}

	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	public void Start()
	{
		listener.Start();
		Log("server on http://127.0.0.1:" + Port + "/ data " + dataDir + (fixtureSet != null ? " set " + fixtureSet : ""));
		Task.Run(Loop);
	}

	public void Dispose()
	{
		listener.Close();
	}

	async Task Loop()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception)
			{
				return; // closed
			}
			try
			{
				if (context.Request.HttpMethod == "POST")
					Rpc(context);
				else
					Static(context);
			}
			catch (Exception e)
			{
				Log("error " + e.Message);
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}
	}

	void Static(HttpListenerContext context)
	{
		string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
		string file = Path.GetFullPath(Path.Combine(dataDir, "www", path));
		bool found = !path.Contains("..") && File.Exists(file);
		Log("GET /" + path + (found ? " 200" : " 404"));
		if (!found)
		{
			context.Response.StatusCode = 404;
			return;
		}
		byte[] bytes = File.ReadAllBytes(file);
		context.Response.ContentType = ContentType(Path.GetExtension(file));
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	static string ContentType(string extension)
	{
		switch (extension)
		{
			case ".json": return "application/json";
			case ".html": return "text/html; charset=utf-8";
			case ".png": return "image/png";
			default: return "application/octet-stream";
		}
	}

	void Rpc(HttpListenerContext context)
	{
		MemoryStream body = new MemoryStream();
		context.Request.InputStream.CopyTo(body);
		MtRpcRequest request = MtRpcRequest.ParseFrom(body.ToArray());
		MtRpcReply.Builder reply = MtRpcReply.CreateBuilder();
		string file = FixtureFile(request.Name);
		string[] types = null;
		if (file == null)
		{
			reply.Code = (int)ErrorCode.SERVER_ERROR;
		}
		else
		{
			string[] parts = File.ReadAllText(file).Replace("\r\n", "\n").Split(new[] { "\n---\n" }, StringSplitOptions.None);
			for (int i = 0; i < parts.Length; i++)
			{
				int code;
				string[] head;
				IMessageLite result = Result(parts[i], out head, out code);
				if (i == 0)
				{
					types = head;
					reply.Code = code;
				}
				if (result != null)
					reply.AddResults(result.ToByteString());
			}
		}
		Log("RPC " + request.Name + (request.HasHeader ? " header { " + Flat(request.Header) + " }" : "") + " " + Args(request, types)
			+ " -> " + (file == null ? "no fixture, " : "") + "code " + reply.Code);
		byte[] bytes = reply.Build().ToByteArray();
		context.Response.ContentType = "application/octet-stream";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	// '*' (as in "*MtLogin") is left out of the file name.
	string FixtureFile(string name)
	{
		string fileName = name.Replace("*", "") + ".txt";
		string inSet = fixtureSet == null ? null : Path.Combine(dataDir, "rpc", fixtureSet, fileName);
		string plain = Path.Combine(dataDir, "rpc", fileName);
		return inSet != null && File.Exists(inSet) ? inSet : File.Exists(plain) ? plain : null;
	}

	// One part of a fixture: its head line (response type, optional request type), an optional code line, the text.
	static IMessageLite Result(string part, out string[] head, out int code)
	{
		List<string> lines = part.Split('\n').ToList();
		while (lines.Count > 0 && (lines[0].Trim().Length == 0 || lines[0].TrimStart().StartsWith("#")))
			lines.RemoveAt(0);
		head = lines[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		lines.RemoveAt(0);
		code = 0;
		int at = lines.FindIndex(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#"));
		if (at >= 0 && lines[at].Trim().StartsWith("code:"))
		{
			code = int.Parse(lines[at].Trim().Substring(5).Trim());
			lines.RemoveAt(at);
		}
		if (head[0] == "none")
			return null;
		IBuilderLite builder = (IBuilderLite)MessageType(head[0]).GetMethod("CreateBuilder", Type.EmptyTypes).Invoke(null, null);
		TextFormat.Merge(string.Join("\n", lines), builder);
		return builder.WeakBuild();
	}

	static Type MessageType(string name)
	{
		Type type;
		if (!messageTypes.TryGetValue(name, out type))
			throw new ArgumentException("unknown message type " + name);
		return type;
	}

	// The request, parsed as the fixture's request type or NAMERequest; its size when that type is unknown.
	static string Args(MtRpcRequest request, string[] types)
	{
		string typeName = types != null && types.Length > 1 ? types[1] : request.Name.TrimStart('*', '_') + "Request";
		Type type;
		if (request.ArgsCount == 0 || !messageTypes.TryGetValue(typeName, out type))
			return "args " + string.Join(",", request.ArgsList.Select(a => a.Length + " bytes"));
		MethodInfo parse = type.GetMethod("ParseFrom", new[] { typeof(byte[]) });
		return "{ " + Flat((IMessageLite)parse.Invoke(null, new object[] { request.GetArgs(0).ToByteArray() })) + " }";
	}

	static string Flat(IMessageLite message)
	{
		return string.Join(" ", message.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
	}
}
