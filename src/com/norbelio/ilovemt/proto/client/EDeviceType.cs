/*
 * Tags the device platform, with None as zero and so the default value.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum EDeviceType {
		None = 0,
		IOS = 1,
		Android = 2,
	}
}
