/*
 * Gives three IPA outcomes, so an unset value equals FAIL.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum IPAResult {
		FAIL = 0,
		SUCCESS = 1,
		TRY_AGAIN = 2,
	}
}
