/*
 * Splits mail into system and common kinds, with SYS_MAIL as zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum MailType {
		SYS_MAIL = 0,
		COMMON_MAIL = 1,
	}
}
