/*
 * Names the three friend actions, numbered 1 to 3 without a zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum FriendOperation {
		DELETE_FRIEND = 1,
		AGREE_FRIEND = 2,
		REFUSE_FRIEND = 3,
	}
}
