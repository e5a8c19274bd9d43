/*
 * Gives mail keys fixed numbers from 164 to 168, skipping 166.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum MailKeyType {
		SEND_HEART_Title = 164,
		SEND_HEART_CONTENT = 165,
		FIRST_RECHARGE_TITLE = 167,
		FIRST_RECHARGE_CONTENT = 168,
	}
}
