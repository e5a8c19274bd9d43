/*
 * Codes mail acceptance outcomes: MAIL_SUCCESS_HAVE_ATTACH alone is negative, and
 * MAIL_COMMON_ERROR is zero, the default.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum MtAcceptMessageStatus {
		MAIL_SUCCESS_HAVE_ATTACH = -1,
		MAIL_COMMON_ERROR = 0,
		MAIL_EXCEED_PACKAGE_SIZE = 1,
		MAIL_IS_READ_NO_ATTACH = 2,
		MAIL_GET_GIVE_POWER_IN_1 = 11,
		HAVE_GET_REWARDS = 21,
		REWARDS_OUT_TIME = 101,
	}
}
