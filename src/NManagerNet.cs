using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.ProtocolBuffers;
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

using NRpcParams = System.Collections.Generic.List<System.Byte[]>;

// Runs only when the reply's code is 0; results[0] is the response.
public delegate void NetCallbackMessage(NRpcParams results);
// Runs for every reply with its code (0 is success; a negative code is a transport failure).
public delegate void DelegateRPC(int error, NRpcParams results);

/// <summary>
/// One RPC as it was sent, kept so that it can be sent again.
/// </summary>
public class NRpcRequest
{
	public string name;
	public NRpcParams args = new NRpcParams();
	public double timeout;
	public bool isHasHeader;
	public NetCallbackMessage onOk;
	public DelegateRPC onResult;
}

/// <summary>
/// Sends RPCs to the game server as HTTP POSTs of an MtRpcRequest and hands each MtRpcReply to
/// the error handler and then to the callback, on the main thread in the next frame.
/// </summary>
public class NManagerNet
{
	public const double DEFAULT_TIMEOUT = 30.0;

	private static NManagerNet _instance;
	private static readonly HttpClient _http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

	private class Reply
	{
		public NRpcRequest request;
		public int code;
		public NRpcParams results = new NRpcParams();
	}

	// Drains the reply queue once a frame.
	private class NetHelper : MonoBehaviour
	{
		void Update()
		{
			NManagerNet.Instance.HandleReplies();
		}
	}

	private string _hostAndPort;
	private MtMessageHeaderInfo _header;
	private NRpcRequest _sending;
	private IHandleNetError _errorHandler = new NNetErrorImpl();
	private NetHelper _helper;
	private ConcurrentQueue<Reply> _replies = new ConcurrentQueue<Reply>();

	public static NManagerNet Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new NManagerNet();
			}
			return _instance;
		}
	}
	private NManagerNet() { }

	/// <summary>
	/// "host:port" of the RPC server, saved in persistentDataPath; the settings' address until one
	/// is set.
	/// </summary>
	public string HostAndPort
	{
		get
		{
			if (_hostAndPort == null)
			{
				string localPath = string.Format("{0}/hostandport.txt", Application.persistentDataPath);
				_hostAndPort = File.Exists(localPath) ? File.ReadAllText(localPath).Trim() : NCymevelData.GetRpcHostAndPort();
			}
			return _hostAndPort;
		}
		set
		{
			_hostAndPort = value;
			File.WriteAllText(string.Format("{0}/hostandport.txt", Application.persistentDataPath), value);
		}
	}

	public void SendMessage(string rpcName, NetCallbackMessage onOk, params IMessageLite[] msgs)
	{
		Send(rpcName, DEFAULT_TIMEOUT, onOk, null, msgs);
	}

	public void SendMessage(string rpcName, DelegateRPC onResult, params IMessageLite[] msgs)
	{
		Send(rpcName, DEFAULT_TIMEOUT, null, onResult, msgs);
	}

	public void SendMessage(string rpcName, double timeout, NetCallbackMessage onOk, params IMessageLite[] msgs)
	{
		Send(rpcName, timeout, onOk, null, msgs);
	}

	public void SendMessage(string rpcName, double timeout, DelegateRPC onResult, params IMessageLite[] msgs)
	{
		Send(rpcName, timeout, null, onResult, msgs);
	}

	// The header goes with every request from now on (set after login).
	public void UpdateCommonData(MtMessageHeaderInfo header)
	{
		_header = header;
	}

	public void ClearCommonData()
	{
		_header = null;
	}

	// The request whose reply is being handled, or else the one sent last.
	public NRpcRequest SendingRequest()
	{
		return _sending;
	}

	// Sends the request again, with the current header if it had one.
	public void ResetRpcRequest(NRpcRequest request)
	{
		_sending = request;
		if (!_helper)
		{
			GameObject gameObject = new GameObject("NetHelper");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			_helper = gameObject.AddComponent<NetHelper>();
		}
		MtRpcRequest.Builder builder = MtRpcRequest.CreateBuilder();
		builder.Name = request.name;
		if (request.isHasHeader && _header != null)
		{
			builder.Header = _header;
		}
		foreach (byte[] arg in request.args)
		{
			builder.AddArgs(ByteString.CopyFrom(arg));
		}
		byte[] body = builder.Build().ToByteArray();
		string url = string.Format("http://{0}/rpc", HostAndPort);
		Log.Info("rpc {0} -> {1}", request.name, url);
		Task.Run(() => Post(request, url, body));
	}

	private void Send(string rpcName, double timeout, NetCallbackMessage onOk, DelegateRPC onResult, IMessageLite[] msgs)
	{
		NRpcRequest request = new NRpcRequest();
		request.name = rpcName;
		request.timeout = timeout;
		request.isHasHeader = _header != null;
		request.onOk = onOk;
		request.onResult = onResult;
		foreach (IMessageLite msg in msgs)
		{
			request.args.Add(msg.ToByteArray());
		}
		ResetRpcRequest(request);
	}

	// Background thread: no answer within the timeout gives TIMEOUT, a failed connection UNKNOWN.
	private async Task Post(NRpcRequest request, string url, byte[] body)
	{
		Reply reply = new Reply();
		reply.request = request;
		using (CancellationTokenSource cancel = new CancellationTokenSource(TimeSpan.FromSeconds(request.timeout)))
		{
			try
			{
				using (HttpResponseMessage response = await _http.PostAsync(url, new ByteArrayContent(body), cancel.Token))
				{
					response.EnsureSuccessStatusCode();
					MtRpcReply rpcReply = MtRpcReply.ParseFrom(await response.Content.ReadAsByteArrayAsync(cancel.Token));
					reply.code = rpcReply.Code;
					foreach (ByteString result in rpcReply.ResultsList)
					{
						reply.results.Add(result.ToByteArray());
					}
				}
			}
			catch (OperationCanceledException)
			{
				reply.code = (int)RpcErrorCode.TIMEOUT;
			}
			catch (InvalidProtocolBufferException)
			{
				reply.code = (int)RpcErrorCode.INVALID_PROTOCOL;
			}
			catch (Exception ex)
			{
				Log.Error("rpc {0} failed : {1}", request.name, ex.Message);
				reply.code = (int)RpcErrorCode.UNKNOWN;
			}
		}
		_replies.Enqueue(reply);
	}

	private void HandleReplies()
	{
		Reply reply;
		while (_replies.TryDequeue(out reply))
		{
			NRpcRequest request = reply.request;
			Log.Info("rpc {0} <- code {1}", request.name, reply.code);
			_sending = request;
			_errorHandler.HandleNetError(reply.code, request.name, reply.results);
			if (request.onResult != null)
			{
				request.onResult(reply.code, reply.results);
			}
			else if (reply.code == 0 && request.onOk != null)
			{
				request.onOk(reply.results);
			}
		}
	}
}
