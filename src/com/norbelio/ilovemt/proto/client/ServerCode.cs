/*
 * Defines a single server code, NEW_MESSAGE, with the value 100000.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum ServerCode {
		NEW_MESSAGE = 100000,
	}
}
