using NRpcParams = System.Collections.Generic.List<System.Byte[]>;

/// <summary>
/// Sees every RPC reply before its callback. Returns true when it handled the code.
/// </summary>
public interface IHandleNetError
{
	bool HandleNetError(int code, string name, NRpcParams results);
}
