/*
 * Lists four IAB outcomes, with IAB_FAIL as zero and so the default.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum IABResult {
		IAB_FAIL = 0,
		IAB_SUCCESS = 1,
		IAB_CLOSE = 2,
		IAB_KEEP = 3,
	}
}
