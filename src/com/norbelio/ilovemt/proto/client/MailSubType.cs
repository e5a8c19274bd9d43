/*
 * Sorts mail into sub kinds, with COMMON_MAIL_SUB_TYPE as zero and so the default.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum MailSubType {
		COMMON_MAIL_SUB_TYPE = 0,
		SEND_HEART_ = 1,
		GM_GIVE_ITEM = 2,
		GM_ACTIVE_CODE = 3,
	}
}
