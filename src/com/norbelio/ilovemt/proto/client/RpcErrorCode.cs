/*
 * Holds RPC failure codes as the negatives -1 through -5.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum RpcErrorCode {
		UNKNOWN = -1,
		INVALID_PROTOCOL = -2,
		INVALID_ARG = -3,
		TIMEOUT = -4,
		SERVER_BUSY = -5,
	}
}
